/*
 * Describes one music source read from a service element, mapping its type attribute to a
 * ServiceType.
 */
using System;
using Crestron.SimplSharp.CrestronXmlLinq;

namespace BluOs
{
    public enum ServiceType
    {
        LocalMusic,
        Alarms,
        RadioService,
        CloudService,
        AudioInputs,
    }

    public class Service
    {
        public string Name;
        public string DisplayName;
        public string Icon;
        public ServiceType Type;
        public string BackUrl;
        public string SkipUrl;
        public string LoveUrl;
        public string BanUrl;
        public string LoveNotification;
        public string BanNotification;

        public Service(XElement serviceData)
        {
            // The name, displayname and type attributes must be present; reading Value from a
            // missing one throws.
            Name = serviceData.Attribute("name").Value;
            DisplayName = serviceData.Attribute("displayname").Value;
            // For KKbox the display name is used as the Name.
            if (Name == "KKbox")
            {
                Name = DisplayName;
            }
            // Services without an icon get the library icon path.
            Icon = serviceData.Attribute("icon") != null ? serviceData.Attribute("icon").Value : @"/images/LibraryIcon.png";
            switch (serviceData.Attribute("type").Value)
            {
                case "LocalMusic":
                    Type = ServiceType.LocalMusic;
                    break;
                case "Alarms":
                    Type = ServiceType.Alarms;
                    break;
                case "RadioService":
                    Type = ServiceType.RadioService;
                    break;
                case "CloudService":
                    Type = ServiceType.CloudService;
                    break;
                case "AudioInputs":
                    Type = ServiceType.AudioInputs;
                    break;
                // Unrecognised types fall back to LocalMusic.
                default:
                    Type = ServiceType.LocalMusic;
                    break;
            }
        }

        /// <summary>
        /// An empty instance in which only Name is set.
        /// </summary>
        public Service()
        {
            Name = string.Empty;
        }
    }
}
