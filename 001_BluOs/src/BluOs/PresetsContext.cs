/*
 * Builds a list of presets from an XML element, one PresetItem per child "preset" element, filling
 * a default image and turning each url into a Play request path.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronXmlLinq;

namespace BluOs 
{
	/// <summary>
	/// The presets stored on the device
	/// </summary>
	public class PresetsContext
	{
        public List<PresetItem> Items;

        public PresetsContext()
		{
            this.Items = new List<PresetItem>();
		}

        public PresetsContext(XElement data)
        {
            this.Items = new List<PresetItem>();
            // Only direct children named "preset" are read, and an element with none gives an
            // empty list.
            foreach (var preset in data.Elements("preset"))
            {
                this.Items.Add(new PresetItem(preset));
            }
        }
    }

	/// <summary>
	/// One preset stored on the device
	/// </summary>
	public class PresetItem
	{
        public SimplSharpString Name;
        public string Image;
        public string Id;
        public string Url;

        public PresetItem()
		{
            this.Name = string.Empty;
            this.Image = string.Empty;
            this.Id = string.Empty;
            this.Url = string.Empty;
		}

        public PresetItem(XElement data)
        {
            
            // name and id are required: if either attribute is missing, Attribute returns null and
            // reading Value throws.
            this.Name = data.Attribute("name").Value;
            this.Id = data.Attribute("id").Value;

            if (data.Attribute("image") != null)
            {
                this.Image = data.Attribute("image").Value;
            }
            else
            {
                this.Image = "/images/noartwork.jpg";
            }

            // With no url attribute, Url stays null, unlike the parameterless constructor, which
            // sets it empty.
            if (data.Attribute("url") != null)
            {
                this.Url = data.Attribute("url").Value;
                // Example: "abc" becomes "Play?url=abc"; a value already containing "Play?" is
                // kept as is.
                if (!this.Url.Contains("Play?"))
                {
                    this.Url = "Play?url=" + this.Url;
                }
            }

        }
    }  
}
