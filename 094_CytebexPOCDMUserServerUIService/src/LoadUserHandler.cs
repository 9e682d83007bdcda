/*
 * Returns the user list for the UI. UserLoadDataSource holds the list and fills it lazily from
 * UserRoleMgr.LoadUsers the first time Data is read, or from a fixed two-row sample table if
 * SetSimDS is called first. LoadUserHandler creates a fresh source for each request, so every call
 * loads from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.UserServerUIService
{
    public class UserLoadDataSource
    {
        private UserDTO[] _Users;

        /// <summary>
        /// Sample rows, one per user. Columns 0 to 6 are login, full name, email, address, work
        /// phone, cell phone and comment, in the order CreateSimDatasource reads them.
        /// </summary>
        private static String[,] _Data;
        static UserLoadDataSource()
        {
            _Data = new String[2, 7];

            _Data[0, 0] = "sampleu";
            _Data[0, 1] = "Sample User";
            _Data[0, 2] = "sampleu@mail.example";
            _Data[0, 3] = "1 Sample St. Springfield";
            _Data[0, 4] = "555-0100";
            _Data[0, 5] = "555-0101";
            _Data[0, 6] = "No comment";

            _Data[1, 0] = "TestT";
            _Data[1, 1] = "Test Tester";
            _Data[1, 2] = "sampleu@mail.example";
            _Data[1, 3] = "1 Sample St. Springfield";
            _Data[1, 4] = "555-0104";
            _Data[1, 5] = "555-0103";
            _Data[1, 6] = "new user";
        }

        public UserDTO[] Data
        {
            get
            {
                // A null or empty list triggers a load, so when the database returns no users the
                // load repeats on every read.
                if (_Users == null || _Users.Length == 0)
                {
                    CreateDBSource();
                }

                return _Users;
            }

            set { _Users = value; }
        }

        //This function will create the dataSource from the Data Base
        private void CreateDBSource()
        {
            UserRoleMgr mgr = new UserRoleMgr();

            _Users = mgr.LoadUsers();

        }

        public void SetSimDS()
        {
            Data = CreateSimDatasource();
        }

        /// <summary>
        /// Builds one UserDTO per row of _Data. GetLength(0) gives the row count, which is 2 here.
        /// </summary>
        private static UserDTO[] CreateSimDatasource()
        {
            List<UserDTO> userList = new List<UserDTO>();

            for (int i = 0; i < _Data.GetLength(0); i++)
            {
                UserDTO user = new UserDTO();
                user.LoginID = _Data[i, 0];
                user.FullName = _Data[i, 1];
                user.Email = _Data[i, 2];
                user.Address = _Data[i, 3];
                user.WorkPhone = _Data[i, 4];
                user.CellPhone = _Data[i, 5];
                user.Comment = _Data[i, 6];

                userList.Add(user);
            }


            return userList.ToArray();
        }


    }

    public class LoadUserHandler : UserCmdHandler


    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse( request);
            UserLoadDataSource load = new UserLoadDataSource();

            UserDTO[]  users = load.Data;

            response.Data = users;

            return response;

        }

    }

}
