/*
 * Keeps a process-wide registry, separate for each callback type T, of which WCF callback channels
 * want which event and command names, plus a hash-code-to-client-name table used in log lines.
 * Clients register through PublishEvents and PublishCommands, which take the caller's callback
 * channel from the current operation context and add it under each name, creating a name's list
 * the first time it is seen. Publishers read snapshot arrays through GetEventSubscriberList and
 * GetCommandSubscriberList, and _RemoveSubscriber strips one channel from every list and prunes
 * names left empty. All state is static and guarded by one lock object, so the internal helpers
 * expect their caller to hold it, while UnsubscribeCommand wipes everything at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Cytebex.POC.Framework;



namespace Cytebex.POC.Common.WCFMessaging
{
    /// <summary>
    /// Because every field is static inside a generic class, each closed type such as
    /// SubscriptionManager&lt;IClientReceive&gt; has its own maps and lock, shared by all instances
    /// of that closed type.
    /// </summary>
    public class SubscriptionManager<T> where T : class
    {
        private const string _buildCode = "(20130510)";
        
        #region Private Fields
        /// <summary>
        /// Guards all five collections, and every entry point that reads or changes them takes it;
        /// C# locks are reentrant, so nested calls such as GetSubscriberName from inside
        /// PublishEvents do not deadlock.
        /// </summary>
        private static readonly object _lockObject = new object();
        /// <summary>
        /// Maps an event name to the channels subscribed to it; _EventList holds the same names and
        /// is added to, pruned and cleared together with this map.
        /// </summary>
        internal static Dictionary<string, List<T>> _EventSubscriberListMap;
        internal static List<String> _EventList; // used to quickly look up id of events in the  _EventSubscriberListMap

        internal static Dictionary<string, List<T>> _CommandSubscriberListMap;
        internal static List<string> _CommandList; // used to quickly look up id of events in the  _CommandListSubscriberListMap
        /// <summary>
        /// Keyed by the channel's GetHashCode, so the name lookup relies on a channel returning the
        /// same hash for its whole life; filled only from the first PublishEvents call of each
        /// channel.
        /// </summary>
        internal static Dictionary<int, string> _SubscriberIDList; // used to quickly look up subscriber names from their hash codes
        private const string CLIENT_MARKER = "~";
        #endregion Private Fields

        #region Construction
        /// <summary>
        /// Runs once per closed generic type before first use, so the collections are never null
        /// when any member runs.
        /// </summary>
        static SubscriptionManager() // only ever called once by the static constructor
        {
            _CommandSubscriberListMap = new Dictionary<string, List<T>>();
            _EventList = new List<string>();
            _EventSubscriberListMap = new Dictionary<string, List<T>>();
            _CommandList = new List<string>();
            _SubscriberIDList = new Dictionary<int, string>();
            _LogInfo("COMUNICATOR: SUBSCRIPTION MANAGER INITIALIZED: BuildCode:" + _buildCode);
        }
        #endregion

        #region private members
        /// <summary>
        /// Callers must hold _lockObject; VerifyEvent registers an unseen name with an empty list
        /// first, so the indexer that follows always finds the key, and a channel already in the
        /// list is not added twice.
        /// </summary>
        internal static void _AddEventSubscriber(T subscriber, string eventOperation)
        {
            VerifyEvent(eventOperation); // exception occurs if event is unknown - i.e. not on the list of known events
            List<T> EventSubscriberList = _EventSubscriberListMap[eventOperation];
            if (EventSubscriberList.Contains(subscriber) == false)
            {
                EventSubscriberList.Add(subscriber);
                _LogInfo(GetSubscriberName(subscriber.GetHashCode()) + " has subscribed for '" + eventOperation);
            }
        }
        internal static void _AddCommandSubscriber(T subscriber, string command)
        {
            // Null or empty names are skipped silently, so a blank entry in the list given to
            // PublishCommands adds nothing.
            if (!String.IsNullOrEmpty(command)) 
            {
                // Registers the command with an empty subscriber list when it is not yet known,
                // which guarantees the indexer on the next line finds the key.
                _IsNewCommand(command); // exception occurs if command is unknown - i.e. not on the list of known commands
                List<T> CommandSubscriberList = _CommandSubscriberListMap[command]; // get the list of subscribers for the command type
                if (CommandSubscriberList.Contains(subscriber) == false) // no need to add if already exists
                {
                    CommandSubscriberList.Add(subscriber);
                    _LogInfo(GetSubscriberName(subscriber.GetHashCode()) + " has subscribed for '" + command);
                }
            }
        }
        /// <summary>
        /// Unknown names are ignored; the list stays in the map even when this empties it, so later
        /// lookups of the name return an empty array without the warning until _RemoveSubscriber
        /// prunes it.
        /// </summary>
        internal static void _RemoveCommandSubscriber(T subscriber, string command)
        {
            if (_CommandSubscriberListMap.ContainsKey(command))
            {
                List<T> CommandSubscriberList = _CommandSubscriberListMap[command]; // get the list of subscribers for the command type
                CommandSubscriberList.Remove(subscriber); // remove from the list
            }
        }
        internal static void _RemoveEventSubscriber(T subscriber, string eventOperation)
        {
            if (_EventSubscriberListMap.ContainsKey(eventOperation))
            {
                List<T> subscriberList = _EventSubscriberListMap[eventOperation]; // get the list of subscribers for the event
                subscriberList.Remove(subscriber); // remove from the list
            }
        }
        // add the name for the subsriber ID - this is called when the first subscription command is issued 
        internal static void _AddSubscriberName(T subscriber, string eventOperation)
        {
            // Expects a marker such as "ClientID=Alpha": splitting on '=' gives ["ClientID",
            // "Alpha"] and "Alpha" is stored under the channel's hash code. Strings without
            // "ClientID" are ignored, and a channel that already has a name keeps its first one.
            if (!String.IsNullOrEmpty(eventOperation) ) 
            {
                if (eventOperation.Contains("ClientID"))
                {
                    int hashCode = subscriber.GetHashCode();
                    string[] eventOperationNameParts = eventOperation.Split('=');
                    if (!_SubscriberIDList.ContainsKey(hashCode))
                    {
                        // Time to log the client ID
                        string clientID = eventOperationNameParts[1];
                        _SubscriberIDList.Add(hashCode, clientID);
                        _LogInfo("---------------------------------------------------------------------");
                        _LogInfo(" (" + hashCode.ToString() + ")  '" + clientID + "' has SUBSCRIBED.");
                        _LogInfo("---------------------------------------------------------------------");
                    }
                }
            }
        }
        /// <summary>
        /// Adds an unseen command to both _CommandSubscriberListMap, with an empty list, and
        /// _CommandList so the two stay in step; a known command is left as it is.
        /// </summary>
        internal static void _IsNewCommand(string command)
        {
            if (_CommandList.Contains(command) == false)
            {
                _CommandSubscriberListMap.Add(command, new List<T>());
                _CommandList.Add(command);
            }
        }
        /// <summary>
        /// Same registration as _IsNewCommand but for events: an unknown name gets an empty list
        /// rather than being rejected.
        /// </summary>
        internal static void VerifyEvent(string eventName)
        {
            if (_EventList.Contains(eventName) == false)
            {
                _EventSubscriberListMap.Add(eventName, new List<T>());
                _EventList.Add(eventName);
            }
        }
        #endregion private members

        #region IMessageSubscriptionService Members
        /// <summary>
        /// Only logs; event subscriptions are made through PublishEvents.
        /// </summary>
        public void SubscribeEvent(string eventOperation)
        {
            _LogInfo("SubscribeEvent(string eventOperation) is OBSELETE and need not be called.");
         }
        public void UnsubscribeEvent(string eventOperation)
        {
            _LogInfo("The PUBLIC UnsubscribeEvent is being called - check this.");
            try
            {
                // The callback channel identifies the caller, so only that client's entry is taken
                // out of the event's list.
                var subscriber = _GetCurrentCallbackChannel() as T;
                if (!String.IsNullOrEmpty(eventOperation))
                {
                    lock (_lockObject)
                    {
                        _RemoveEventSubscriber(subscriber, eventOperation);
                    }
                }
            }
            catch (KeyNotFoundException e)
            {
                // The error is logged and swallowed, so the client call still returns normally.
                TraceLog.LogError("WCFMessaging", string.Format("UnSubscribeEvent Error: '{0}\n, [{1}]'", e.Message, eventOperation));
            }
        }       
        private T _GetCurrentCallbackChannel()
        {
            // OperationContext.Current is set only while a WCF operation runs, so this must be
            // called from inside a service operation; it yields the proxy for the calling client.
            return OperationContext.Current.GetCallbackChannel<T>();
        }
        // The following are methods which are defined to satisfy the old interface
        public void SubscribeCommand(string command)
        {
            _LogInfo("SubscribeCommand(string command) is OBSELETE and should not be called!!!");
        }
        public void UnsubscribeCommand(string command)
        {   
            // Ignores the command argument and clears every subscription and client name for all
            // clients of this T.
            _ShutdownAllSubscribers();
        }
        internal static T[] GetEventSubscriberList(string eventOperation)
        {
            T[] subscriberList = null; // default to null for client query
            lock (_lockObject)
            {
                // An unknown event yields an empty array plus a logged warning, so callers can
                // always iterate the result.
                if (_EventSubscriberListMap.ContainsKey(eventOperation))
                {
                    List<T> subscribers = _EventSubscriberListMap[eventOperation];
                    // ToArray copies the list while the lock is held, so callers can loop over the
                    // snapshot while other threads add or remove subscribers.
                    subscriberList = subscribers.ToArray();
                }
                else
                {
                    TraceLog.LogError("WCFMessaging", string.Format("Warning: Nobody is subscribed to this event: {0} ", eventOperation));
                    subscriberList = new T[]{};
                }
            }
            return subscriberList;
        }
        internal static T[] GetCommandSubscriberList(string command)
        {
            T[] subscriberList = null; // default to null for client query
            lock (_lockObject)
            {
                // Same snapshot rules as GetEventSubscriberList: a copy for a known command,
                // otherwise an empty array and a warning.
                if (_CommandSubscriberListMap.ContainsKey(command))
                {
                    List<T> subscribers = _CommandSubscriberListMap[command];
                    subscriberList = subscribers.ToArray();
                }
                else
                {
                    TraceLog.LogError("WCFMessaging", string.Format("Warning: Nobody subscribed to this command: {0} ", command));
                    subscriberList = new T[]{};
                }
            }
            return subscriberList;
        }
        public void SubscribeAll()
        {
        }
        public List<string> GetEventSubscriberList()
        {
            _LogInfo("Obselete CALL GetEventSubscriberList()");
            // Always returns null, so callers cannot use the result as a list.
            return null;
        }
        #endregion IMessageSubscriptionService Members

        #region Subscriber Shutdown
        /// <summary>
        /// Removes one channel from every command and event list in a single locked pass, deletes
        /// names left empty and forgets the channel's client name. Any exception, including a
        /// failed cast in _GetChannelState, is logged and swallowed, so callers never see this
        /// fail.
        /// </summary>
        internal static void _RemoveSubscriber(T subscriber)
        {
            lock (_lockObject)
            {
                try
                {
                    bool foundAffectedSubscriptions = false;
                    int hashCode = subscriber.GetHashCode();
                    // Name and channel state are read before removal because the name entry is
                    // deleted further down and is still needed for the log line.
                    string subscriberName = SubscriptionManager<T>.GetSubscriberName(hashCode);

                    string channelState = SubscriptionManager<T>._GetChannelState(subscriber).ToString();
                    // The keys are copied because removing from a Dictionary while enumerating its
                    // Keys throws InvalidOperationException.
                    List<string> roCommands = new List<string>(_CommandSubscriberListMap.Keys); // a copy for the lists we need to adjust
                    List<string> roEvents = new List<string>(_EventSubscriberListMap.Keys); // a copy for the lists we need to adjust
                    foreach (string command in roCommands)
                    {
                        if( _CommandSubscriberListMap.ContainsKey(command) )
                        {
                            List<T> rwCommands = _CommandSubscriberListMap[command];
                            // Callback channels are compared as objects: Mono's channel proxy hands Equals
                            // to the channel behind it, which never equals the proxy.
                            if (rwCommands.RemoveAll(s => ReferenceEquals(s, subscriber)) > 0) // ensure we remove the subscriber from all command
                            {
                                foundAffectedSubscriptions = true;
                            }
                            // is the list now empty and no longer required?  If it is, then remove it from the maintained list
                            if (rwCommands.Count() == 0)
                            {
                                // Pruning an emptied command also drops it from _CommandList so
                                // both collections stay in step; a later PublishCommands for that
                                // name re-creates it through _IsNewCommand.
                                _CommandSubscriberListMap.Remove(command);
                                _CommandList.Remove(command);
                            }
                        }
                    }
                    foreach (string evt in roEvents)
                    {
                        if (_EventSubscriberListMap.ContainsKey(evt)) // this test is necessary in case an empty list has been removed - which can happen for an unused event operation type (e.g. unsubscribed by see below)
                        {
                            List<T> rwEvents = _EventSubscriberListMap[evt];
                            if (rwEvents.RemoveAll(s => ReferenceEquals(s, subscriber)) > 0) // ensure we remove the subscriber from all events
                            {
                                foundAffectedSubscriptions = true;
                            }
                            // is the list now empty and no longer required?  If it is, then remove it from the maintained list
                            if (rwEvents.Count() == 0)
                            {
                                _EventSubscriberListMap.Remove(evt);
                                _EventList.Remove(evt);
                            }
                        }
                    }
                    if(_SubscriberIDList.ContainsKey(hashCode) )
                    {
                        _SubscriberIDList.Remove(hashCode);
                    }
                    // The banner is logged only when the channel held at least one subscription,
                    // so removing the same channel again stays quiet.
                    if (foundAffectedSubscriptions)
                    {
                        _LogInfo("==========================================================================");
                        _LogInfo("Subscriber name: " + subscriberName + " REMOVED/UNSUBSCRIBED from ALL messages (" + hashCode.ToString() + ") with channel state:" + channelState);
                        _LogInfo("==========================================================================");
                    }
                }
                catch(Exception ex)
                {
                    _LogInfo("_RemoveSubscriber EXCEPTION caught: " + ex.ToString());
                }
            }
        }
        internal static string GetSubscriberName(int id)
        {
            string subscriberName;
            lock (_lockObject)
            {
                // Falls back to the number, e.g. "Unknown Subscriber ID:42", for channels that
                // never sent a ClientID marker or were already removed.
                subscriberName = "Unknown Subscriber ID:" + id.ToString();
                if (_SubscriberIDList.ContainsKey(id))
                {
                    subscriberName = _SubscriberIDList[id];
                }
            }
            return subscriberName;
        }
        private static void _LogInfo(string text)
        {
            TraceLog.LogInfo("Communicator", text);
        }
        #endregion Subscriber Shutdown

        #region Publish Methods
        public void PublishCommands(List<string> commands)
        {
            // The whole batch is added under one lock, so readers see either none or all of the
            // caller's commands.
            lock (_lockObject)
            {
                T subscriber = _GetCurrentCallbackChannel();
                commands.ForEach(cmd => _AddCommandSubscriber(subscriber, cmd));
            }
        }
        public void PublishEvents(List<string> events)
        {
            lock (_lockObject)
            {
                T subscriber = _GetCurrentCallbackChannel();
                // The first entry must be the ClientID marker, and an empty list makes events[0]
                // throw. For ["ClientID=Alpha", "Prices", "Trades"], Alpha is recorded as the name
                // and the channel subscribes to Prices and Trades; whatever comes first is never
                // subscribed, even if it is not a marker.
                string clientIDString = events[0];
                _AddSubscriberName(subscriber, clientIDString);
                // Changes the caller's list; Remove takes out the first equal string, which is the
                // entry just read.
                events.Remove(clientIDString); // what's left is the subscriptions after the unique id reference which triggered the name lookup
                events.ForEach(evt => _AddEventSubscriber(subscriber, evt));
            }
        }        
        #endregion
        internal static CommunicationState _GetChannelState(T subscriber)
        {
            // Throws InvalidCastException when the channel does not implement
            // ICommunicationObject; _RemoveSubscriber catches that.
            ICommunicationObject comObj = (ICommunicationObject)subscriber;
            CommunicationState state = comObj.State;
            return state;
        }
        private void _ShutdownAllSubscribers()
        {
            // Every map, list and client name is cleared under the lock, so no publisher can read
            // a half-cleared state.
            lock (_lockObject)
            {
                _LogInfo(" Shutdown lock STARTED ...");
                _CommandSubscriberListMap.Clear();
                _EventList.Clear();
                _EventSubscriberListMap.Clear();
                _CommandList.Clear();
                _SubscriberIDList.Clear();
                _LogInfo(" Shutdown lock EXIT and COMPLETE ...");
            }
        }
    }
}
