/*
 * Maps operation names to IDataServiceOperation handlers in one registry, built once for the
 * static Instance. The constructor scans this assembly for classes implementing the interface,
 * creates one of each and keys it by its Info string. FetchHandler looks handlers up by that
 * string.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cytebex.POC.DM.ZendaTia
{
    public class DataServiceMgr
    {
        /// <summary>
        /// Filled once in _Init and only read afterwards, by FetchHandler.
        /// </summary>
        private ConcurrentDictionary<string, IDataServiceOperation> _dataOperations = new ConcurrentDictionary<string, IDataServiceOperation>();

        private static readonly DataServiceMgr _dataOperationsMgr = new DataServiceMgr();

        private DataServiceMgr()
        {
            _Init();
        }

        public static DataServiceMgr Instance
        {
            get
            {
                return _dataOperationsMgr;
            }
        }

        private void _Init()
        {
            IEnumerable<Type> handlers = Assembly.GetExecutingAssembly().GetTypes().
                                         Where(handler =>
                                         typeof(IDataServiceOperation).IsAssignableFrom(handler) && handler.IsClass);

            foreach (var handlerType in handlers.ToList())
            {
                // Each class found needs a public parameterless constructor for
                // Activator.CreateInstance.
                IDataServiceOperation handler = Activator.CreateInstance(Type.GetType(handlerType.AssemblyQualifiedName)) as IDataServiceOperation;

                // If two classes report the same Info, the one enumerated later replaces the
                // earlier one.
                _dataOperations.AddOrUpdate(handler.Info, handler,
                                                       (key, oldValue) => handler);
            }
        }

        public IDataServiceOperation FetchHandler(string key)
        {
            IDataServiceOperation handler = null;
            // An unknown key leaves handler null, so the caller gets null rather than an
            // exception.
            _dataOperations.TryGetValue(key, out handler);

            return handler;
        }
    }
}
