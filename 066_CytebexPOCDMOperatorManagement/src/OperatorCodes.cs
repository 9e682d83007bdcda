namespace Cytebex.POC.DM.OperatorManagement
{
    // The change (CUD) codes the operator, location-link and certification rows carry for the
    // download to the devices, under the names the operator manager gives them: 0 unchanged,
    // 1 a new row, 2 a changed one, 3 a deleted one.

    public enum CUDCode : short
    {
        None = 0,
        Insert = 1,
        Update = 2,
        Delete = 3
    }

    public enum CUD : short
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }

    /// <summary>
    /// A: the operator-location link is active (added); D: it is deleted.
    /// </summary>
    public enum CUDState : short
    {
        A = 1,
        D = 3
    }

    public enum OperatorCUDCode : short
    {
        Delete = 3
    }

    public static class DataHandlerConst
    {
        public const short DB_TRANSACTION_CODE_UPD = 2;
        public const short DB_TRANSACTION_CODE_DEL = 3;
    }

    /// <summary>
    /// The code an operator event hands on as the change of its rows.
    /// </summary>
    public enum OperatorEventType : short
    {
        Activate = 1,
        Certification = 2,
        Deactivate = 3
    }

    /// <summary>
    /// The download action for an operator's certifications: certify adds them, de-certify
    /// deletes them.
    /// </summary>
    public enum DLActionType : short
    {
        Certify = 1,
        DeCertify = 3
    }

    /// <summary>
    /// The change code a newly created operator gets.
    /// </summary>
    public enum Action : short
    {
        InsertMode = 1
    }
}
