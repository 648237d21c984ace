/*
 * Sends HTTP GET requests to the player one at a time over a single shared HttpClient and hands
 * each parsed XML reply to an action supplied by the caller. Get and GetStatus take a mutex, wait
 * until the client is idle, start an asynchronous request and block on a CEvent until the reply
 * arrives or the wait runs out. ResponseCallback moves completed replies onto another thread,
 * where ReturnCallback signals the event, clears the timeout count and parses the body. Ten
 * timeouts in a row, counted across both methods, raise ErrorEvent and restart the count.
 */
using System;
using System.Linq;
using System.Text;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronXml;
using Crestron.SimplSharp.CrestronXmlLinq;
using Crestron.SimplSharp.Net.Http;

namespace BluOs
{
    public class HttpComm
    {
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Serialises Get and GetStatus so only one request uses the client at a time.
        /// </summary>
        private readonly CMutex _clientLock;
        /// <summary>
        /// Consecutive timeouts across both request methods; any completed reply sets it back to 0.
        /// </summary>
        private int _timeoutCount;
        private string _symbolName;
        private bool _debug;

        public class ErrorEventArgs : EventArgs
        {
            public string Message;

            public ErrorEventArgs(string message)
            {
                Message = message;
            }
        }

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check; it is always
        /// raised with a null sender.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorEvent = delegate { };

        public HttpComm()
        {
            _httpClient = new HttpClient();
            // The client's own timeout is off; each method enforces its own wait on the CEvent
            // instead.
            _httpClient.TimeoutEnabled = false;
            _httpClient.KeepAlive = false;
            _clientLock = new CMutex();
            _timeoutCount = 0;
        }

        /// <summary>
        /// Passed as the request's user object so the callback can reach both the caller's action
        /// and the event the sending thread waits on.
        /// </summary>
        private struct HttpCallbackObject
        {
            public readonly Action<XElement> Action;
            public readonly CEvent Event;

            public HttpCallbackObject(Action<XElement> a, CEvent e)
            {
                Action = a;
                Event = e;
            }
        }

        /// <summary>
        /// Returns without sending if the lock is not free within 4 seconds; a reply not received
        /// within 4 seconds aborts the request and counts as a timeout.
        /// </summary>
        public void Get(string url, Action<XElement> action)
        {
            if (!_clientLock.WaitForMutex(4000))
            {
                Debug("HTTP Comm could not obtain mutex.");
                return;
            }
            try
            {
                while (_httpClient.ProcessBusy)
                {
                    CrestronEnvironment.Sleep(100);
                }

                Debug(">>>>> Sending: ", url);
                var ev = new CEvent(true, false);
                _httpClient.GetAsyncEx(url, Encoding.UTF8,
                    ResponseCallback, new HttpCallbackObject(action, ev));
                if (!ev.Wait(4000))
                {
                    Debug("Get Request Timed Out: ", url);
                    _httpClient.Abort();
                    Interlocked.Increment(ref _timeoutCount);
                    // On the tenth timeout in a row the error is raised once and the count
                    // restarts, so the next report needs ten more.
                    if (_timeoutCount >= 10)
                    {
                        ErrorEvent(null, new ErrorEventArgs("Device is not communicating.  Press OK button to retry."));
                        Interlocked.Exchange(ref _timeoutCount, 0);
                    }
                }
                ev.Dispose();
            }
            catch (Exception ex)
            {
                ErrorLog.Error("BluOS.HttpComm.Get() Exception: " + ex);
            }
            finally
            {
                _clientLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same flow as Get with a 2-second reply wait and no time limit passed for the lock; it
        /// writes no send message to the debug output.
        /// </summary>
        public void GetStatus(string url, Action<XElement> action)
        {
            if (!_clientLock.WaitForMutex())
            {
                return;
            }
            try
            {
                // Apparently two transfers can not happen at the same time
                while (_httpClient.ProcessBusy)
                {
                    CrestronEnvironment.Sleep(100);
                }

                var ev = new CEvent(true, false);
                _httpClient.GetAsyncEx(url, Encoding.UTF8,
                    ResponseCallback, new HttpCallbackObject(action, ev));
                if (!ev.Wait(2000))
                {
                    Debug("Status Request Timed Out: ", url);
                    _httpClient.Abort();
                    Interlocked.Increment(ref _timeoutCount);
                    if (_timeoutCount >= 10)
                    {
                        ErrorEvent(null, new ErrorEventArgs("Device is not communicating.  Press OK button to retry."));
                        Interlocked.Exchange(ref _timeoutCount, 0);
                    }
                }
                ev.Dispose();
            }
            catch (Exception ex)
            {
                ErrorLog.Error("BluOS.HttpComm.GetStatus() Exception: " + ex);
            }
            finally
            {
                _clientLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Runs as the client's callback and hands parsing and the action to a separate thread.
        /// </summary>
        private void ResponseCallback(string data, HTTP_CALLBACK_ERROR error, object paramUserObject)
        {
            try
            {
                // A failed or aborted request is left to time out, and is counted as a timeout
                if (error != HTTP_CALLBACK_ERROR.COMPLETED)
                {
                    return;
                }
                CrestronInvoke.BeginInvoke((o) => ReturnCallback(data, paramUserObject));
            }
            catch (Exception ex)
            {
                ErrorLog.Error("BluOS.HttpComm.ResponseCallback() Exception: " + ex);
            }
        }

        private void ReturnCallback(string data, object paramUserObject)
        {
            try
            {
                Interlocked.Exchange(ref _timeoutCount, 0);

                var callbackData = (HttpCallbackObject)paramUserObject;
                // The event is set before parsing, so the waiting method can release the lock
                // while the action is still running.
                callbackData.Event.Set();

                if (callbackData.Action != null)
                {
                    var settings = new XmlReaderSettings();
                    // The reader accepts fragment-level XML and skips whitespace; the loaded
                    // element is passed to the action.
                    settings.ConformanceLevel = ConformanceLevel.Fragment;
                    settings.IgnoreWhitespace = true;
                    var xml = XElement.Load(new XmlReader(data, settings));
                    callbackData.Action(xml);
                }
            }
            catch (Exception ex)
            {
                // A parse failure or an exception thrown by the action is logged and raised as a
                // communication error.
                ErrorLog.Error("BluOS.HttpComm.ReturnCallback() Exception: " + ex);
                ErrorEvent(null, new ErrorEventArgs("Communication Error while receiving data.  Press OK button to retry."));
            }
        }

        /// <summary>
        /// Joins the messages and prints them with the symbol name, only after TurnDebugOn.
        /// </summary>
        private void Debug(params string[] messages)
        {
            if (_debug)
            {
                string message = messages.Aggregate(string.Empty, (current, s) => current + s);
                CrestronConsole.PrintLine("BluOS " + _symbolName + ": " + message);
            }
        }

        public void TurnDebugOn(string symbolName)
        {
            _symbolName = symbolName;
            _debug = true;
        }
    }
}
