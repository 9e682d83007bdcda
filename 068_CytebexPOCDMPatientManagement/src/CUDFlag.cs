namespace Cytebex.POC.DM.PatientManagement
{
    /// <summary>
    /// The change code a patient ADT row carries for the download to the devices: 1 a new row,
    /// 2 a changed one, 3 a deleted (discharged) one.
    /// </summary>
    public enum CUDFlag : short
    {
        CUD_CREATE = 1,
        CUD_UPDATE = 2,
        CUD_DELETE = 3
    }
}
