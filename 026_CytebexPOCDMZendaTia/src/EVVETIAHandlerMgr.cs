/*
 * Maps numeric request types to IADCHandler implementations for the whole process. Building the
 * static Instance finds every class in this assembly that implements IADCHandler, creates one of
 * each and keys it by AssignedRequestType. FetchHandler returns the match, or null for an
 * unregistered type.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
namespace Cytebex.POC.DM.ZendaTia
{
    public class EVVETIAHandlerMgr : IADCHandlerMgr
    {
        private ConcurrentDictionary<int, IADCHandler> _IADCServiceHandlers = new ConcurrentDictionary<int, IADCHandler>();

        private static readonly EVVETIAHandlerMgr _evvetiaHandlerMgr = new EVVETIAHandlerMgr();

        private EVVETIAHandlerMgr()
        {
            _Init();
        }

        public static EVVETIAHandlerMgr Instance
        {
            get
            {
                return _evvetiaHandlerMgr;
            }
        }


        private void _Init()
        {
            IEnumerable<Type> handlers = Assembly.GetExecutingAssembly().GetTypes().
                           Where(handler =>
                                  typeof(IADCHandler).IsAssignableFrom(handler) && handler.IsClass);

            foreach (var handlerType in handlers.ToList())
            {
                // Each handler class needs a public parameterless constructor.
                IADCHandler handler = Activator.CreateInstance(Type.GetType(handlerType.AssemblyQualifiedName)) as IADCHandler;

                // If two handlers give the same request type, only the later one stays registered.
                _IADCServiceHandlers.AddOrUpdate(handler.AssignedRequestType, handler,
                                                       (key, oldValue) => handler);
            }
        }

        public IADCHandler FetchHandler(int requestTypeId)
        {
            IADCHandler handler = null;
            _IADCServiceHandlers.TryGetValue(requestTypeId, out handler);

            return handler;
        }
    }
}
