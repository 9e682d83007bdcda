/*
 * Accepts one posted file, copies it to the system temp folder under a unique name, and answers
 * with JSON describing the outcome. Page_Load calls _ProcessPackageFile and turns any exception
 * into a failed FileUploadResponseDTO that carries the exception message. Either way the response
 * body is the serialized DTO.
 */
using System;
using System.Web.UI;
using System.Web.Script.Serialization;
namespace Cytebex.POC.DM.Web.App
{
    public partial class FileUploadHandler : System.Web.UI.Page
    {
        // FileUpload will POST to this page and ethis code will process the POST.
        protected void Page_Load(object sender, EventArgs e)
        {
            // FileUpload will do a POST into this page.
            // We will process it, and then write to the response values that 
            //  calling aspx page will the read.
            FileUploadResponseDTO dto = null;
            try
            {
                dto = _ProcessPackageFile();
            }
            catch (Exception ex)
            {
                dto = new FileUploadResponseDTO();
                dto.IsSuccessful = false;
                dto.ErrorMessage = ex.Message;
            }

            JavaScriptSerializer js = new JavaScriptSerializer();
            // For an empty upload _ProcessPackageFile returns null, and the serializer then writes
            // null instead of an object.
            string jsonOut = js.Serialize(dto);  // dto will be set by _ProcessPackageFile()
            Response.Write(jsonOut);
        }
        private FileUploadResponseDTO _ProcessPackageFile()
        {
            System.Web.HttpRequest req = Request;
            // Exactly one file is required; zero or several throw, and Page_Load turns that into
            // an error response.
            if (req.Files.Count != 1)
            {
                throw new ArgumentOutOfRangeException("reguest.Files.Count != 1 :" + req.Files.Count.ToString());
            }
            System.Web.HttpPostedFile uploadedFile = req.Files[0];

            int numBytes = uploadedFile.ContentLength;
            // A zero-byte upload returns null instead of a DTO.
            if (numBytes <= 0)
            {
                return null;
            }

            // forward the file to another place.
            byte[] binaryFile = new byte[numBytes];
            uploadedFile.InputStream.Read(binaryFile, 0, numBytes);

            string tempFolder = System.IO.Path.GetTempPath();
            // The GUID goes after the stripped original name, e.g. data.csv becomes data.csv_ plus
            // the GUID, so repeated uploads with one name get separate files.
            string tempFileName = System.IO.Path.GetFileName(uploadedFile.FileName) + "_" + Guid.NewGuid().ToString();
            string tempFullPath = System.IO.Path.Combine(tempFolder, tempFileName);
            System.IO.FileStream fileTemp = new System.IO.FileStream(tempFullPath, System.IO.FileMode.Create);
            fileTemp.Write(binaryFile, 0, binaryFile.Length);
            fileTemp.Close();

            // ok to show the caller our GUID.
            var dto = new FileUploadResponseDTO()
            {
                ID = Guid.NewGuid(),
                IsSuccessful = true,
                FileName = tempFileName
            };
            // ID is a new GUID, separate from the one in the file name; FileName is what locates
            // the saved copy inside the temp folder.
            return dto;
        }
    }
    //
    // Data transfer object used to report back status.
    //
    public class FileUploadResponseDTO
    {
        /// <summary>
        /// ID and FileName are filled only on success, and ErrorMessage only on failure.
        /// </summary>
        public Guid ID { get; set; }
        public bool IsSuccessful { get; set; }
        public string FileName { get; set; }
        public string ErrorMessage { get; set; }
    }
}
