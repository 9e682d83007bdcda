/*
 * Maps an error code string to its exception message definition.
 */
namespace Cytebex.POC.Framework
{
    public interface IAppExceptionTemplate
    {
        ExceptionMsgDef GetTemplateByErrorCode(string errorCode);
    }
}
