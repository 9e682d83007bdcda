/*
 * Base class and dispatcher for the user UI commands. The base Process looks up the handler
 * registered under the request's command name and forwards the request to it. Each concrete
 * handler derives from this class, overrides Process, and reuses GetResponse and
 * GetRequestUserName. The command map is static and is filled once, under a lock, on the first
 * dispatch.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;




using System.Web;
using System.Web.Security;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.AudiTrailMgmt;

using Cytebex.POC.DM.TemplateService;




namespace Cytebex.POC.DM.UserServerUIService
{
    public class UserCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// Set only at the end of Init, inside the lock, so the map is filled exactly once. A
        /// second fill would throw on the duplicate keys passed to Dictionary.Add.
        /// </summary>
        private static Boolean _INIT = false;
        private static Dictionary<string, IClientCmdHandler> _HandlerMap = new Dictionary<string, IClientCmdHandler>();
        private static readonly object _InitLock = new object();


        internal ResponseDO GetResponse(RequestDO request)
        {
            return new ResponseDO() { RequestType = request.RequestType
                                      ,RequestGuid=request.RequestGuid
                                      , Command=request.Command
            };
        }

        /// <summary>
        /// Takes the first parameter's value as the login. An empty parameter list makes the list
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        internal string GetRequestUserName( RequestDO request)
        {
            string loginName = "";

            //should be only one parameter
            loginName = request.Parameters[0].Value;

            return loginName;

        }

        public virtual ResponseDO Process(RequestDO request)
        {

            ResponseDO response = GetResponse( request);

            try
            {
                Init();
                string key = request.Command;

                // An unregistered command throws KeyNotFoundException, which the catch below turns
                // into an error response carrying the exception message.
                IClientCmdHandler activeHandler = _HandlerMap[key];


                //Process the request using the agreed upon interface
                return activeHandler.Process(request);
            }

            catch (System.Exception ex)
            {
                // Exceptions thrown by the chosen handler's Process land here as well, because the
                // forwarding call is inside the try.
                response.Error = true;
                response.Data = ex.Message;
            }

            return response;
        }


        /// <summary>
        /// This function is meant to define the initialization map
        /// </summary>
        private static void Init()
        {
            lock (_InitLock)
            {
                if (_INIT)
                    return;

                _HandlerMap.Add(UserUICommand.LoadUser.ToString(), new LoadUserHandler());
            
                _HandlerMap.Add(UserUICommand.CreateUser.ToString(), new CreateUserHandler());
                _HandlerMap.Add(UserUICommand.LoadInfo4Edit.ToString(), new LoadInfo4EditHandler());
                _HandlerMap.Add(UserUICommand.UpdateUser.ToString(), new UpdateUserHandler());
                _HandlerMap.Add(UserUICommand.DeleteUser.ToString(), new DeleteUserHandler());
                _HandlerMap.Add(UserUICommand.LoadRole.ToString(), new LoadRoleHandler());
                _HandlerMap.Add(UserUICommand.GetUserFullName.ToString(), new UserFullNameHandler());
                _HandlerMap.Add(UserUICommand.LoadUserDetail.ToString(), new LoadUserDetailHandler());
                _HandlerMap.Add(UserUICommand.UpdateRole.ToString(), null);
                _HandlerMap.Add(UserUICommand.UIRoleFunction.ToString(), new UIRoleFunctionHandler());

            
                _INIT = true;
            }

        }
    }
}
