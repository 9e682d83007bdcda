namespace Cytebex.POC.DM.UserServerUIService
{
    /// <summary>
    /// User field type
    /// </summary>
    public enum UserField : byte
    {
        /// <summary>
        /// Login Id
        /// </summary>
        LoginID = 0,
        /// <summary>
        /// Full name
        /// </summary>
        FullName = 1,
        /// <summary>
        /// Password
        /// </summary>
        Password = 2,
        /// <summary>
        /// Email
        /// </summary>
        Email = 3,
        /// <summary>
        /// Work phone
        /// </summary>
        WorkPhone = 4,
        /// <summary>
        /// Cell phone
        /// </summary>
        CellPhone = 5,
        /// <summary>
        /// Address
        /// </summary>
        Address = 6,
        /// <summary>
        /// Comment
        /// </summary>
        Comment = 7,
        /// <summary>
        /// Role
        /// </summary>
        Role = 8,
        /// <summary>
        /// Location takes the next value after Role.
        /// </summary>
        Location = 9,
    }

    /// <summary>
    /// Commands the user service handles, one per operation on users and roles.
    /// </summary>
    public enum UserUICommand
    {
        LoadUser,
        CreateUser,
        LoadUserDetail,
        UpdateUser,
        DeleteUser,
        LoadRole,
        LoadInfo4Edit,
        UpdateRole,
        GetUserFullName,
        UIRoleFunction
    }

    /// <summary>
    /// Status of a user operation; only Success is defined.
    /// </summary>
    enum UserStatus
    {
        Success,
    }
    /// <summary>
    /// Codes for extra user fields. These start at 1 and differ from the UserField values for the
    /// same fields, so one cannot be cast to the other.
    /// </summary>
    enum UserExtType : byte
    {
        FullName = 1,
        CellPhone = 2,
        WorkPhone = 3,
        Address = 4,
        Comment = 5,
        Location = 6,

    }
}
