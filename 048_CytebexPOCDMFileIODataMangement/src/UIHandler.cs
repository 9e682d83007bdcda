/*
 * Runs an uploaded file through parse, process, validate and load steps for three formats:
 * tab-delimited Unicode, comma-delimited CSV and CDS. The page ID given at construction picks
 * which object name a tab-delimited upload must carry. Each method gathers error text in the
 * message list it returns and logs any caught exception. The tab-delimited and CDS paths delete
 * the file once processing finishes without an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.FileIODataMangement
{
	public class UIHandler
	{
		/// <summary>
		/// An empty or unrecognised page ID hits the default case in _GetWrongTemplateMsg, so any
		/// object name passes the template check.
		/// </summary>
		private String _PageID = "";

		public UIHandler(string pageID = "")
		{
			_PageID = pageID;
		}

		protected List<string> ParseTabDelimitedUnicodeFile(string originalFileName, string filePath, List<string> message)
		{
			try
			{
				var loader = new UnicodeTabDelimitedParser();
				var rawData = loader.ExcelParse(originalFileName, filePath);

				// The first cell of the second parsed row names the object type. If there are
				// fewer than two rows, the indexing throws and the catch below records it.
				var errorMessage = this._GetWrongTemplateMsg(rawData[1]);

				if (String.IsNullOrEmpty(errorMessage))
				{
					IDataProcessor dataProcessor = new ExcelDataProcessor();
					FileEntity entity = dataProcessor.ExcelProcess(rawData, filePath);

					UploadMgr excelUploader = new ExcelUploader();

					// Location uploads use their own null-column check, which takes no headers.
					if (entity.ObjectName == "LocationDO")
					{
						// From here on, the returned list is the validator's list rather than the
						// one passed in.
						message = excelUploader.ValidateNullColumns4Location(entity.ContentData, entity.DicLists);
					}
					else
					{
						message = excelUploader.ValidateNullColumns(entity.ContentData, entity.DicLists,
							entity.Headers);
					}

					if (message.Count == 0)
					{
						excelUploader.Load(entity);
					}
				}
				else
				{
					message.Add(errorMessage);
				}
				// Skipped when an exception is thrown, so the file then stays on disk.
				File.Delete(filePath);
			}
			catch (Exception ex)
			{
				message.Add(ex.Message);
				TraceLog.LogException("UserControlTestPage:ParseTabDelimitedUnicodeFile", ex);
			}
			return message;
		}

		/// <summary>
		/// Returns an empty string on a match or an unlisted page. For example, page "Devices" with
		/// first cell "OperatorDO" yields the Msg_TemplateError_1 label, filled with the runtime
		/// label for "Devices".
		/// </summary>
		private string _GetWrongTemplateMsg(List<string> secondLineOfTemplate)
		{
			var objectName_UploadFile = secondLineOfTemplate[0];

			var wrongTemplateMessage = "";
			var errorHappened = false;

			switch (_PageID)
			{
				case "Operators":
					if (objectName_UploadFile != "OperatorDO") errorHappened = true;
					break;
				case "Certifications":
					if (objectName_UploadFile != "CertificationDO") errorHappened = true;
					break;
				case "Devices":
					if (objectName_UploadFile != "DeviceDO") errorHappened = true;
					break;
				case "Locations":
					if (objectName_UploadFile != "LocationDO") errorHappened = true;
					break;
				case "Competency":
					if (objectName_UploadFile != "CertPolicyProfileDO") errorHappened = true;
					break;
				default:
					break;
			}

			if (errorHappened)
				wrongTemplateMessage = LabelMgr.GetParameterizedLabel("Msg_TemplateError_1", LabelMgr.GetRuntimeLabel(_PageID));

			return wrongTemplateMessage;
		}

		/// <summary>
		/// hasLoaderID is true only when Load returns at least one entry. On an exception it is
		/// false and result stays empty.
		/// </summary>
		public List<string> ParseCommaDelimitedCSVFile(string originalFileName, string filePath, List<string> message, out List<string> result, out bool hasLoaderID)
		{
			result = new List<string>();
			try
			{
				var loader = new CsvFileUploader();
				var parser = loader.GetDataParser();
				var rawData = parser.ExcelParse(originalFileName, filePath);

				string LoadId = "";
				// The loader ID read from the raw rows is set on the loader before processing and
				// loading.
				loader.GetLoaderId(rawData, out LoadId);
				var dataProcessor = loader.GetDataProcessor();
				loader.LoaderID = LoadId;
				FileEntity entity = dataProcessor.ExcelProcess(rawData, filePath);

				result = loader.Load(entity);
				if (result.Count == 0)
				{
					hasLoaderID = false;
				}
				else
				{
					hasLoaderID = true;
				}
			}
			catch (Exception ex)
			{
				message.Add(ex.Message);
				hasLoaderID = false;
				TraceLog.LogException("UserControlTestPage:ParseCommaDelimitedCSVFile", ex);
			}
			return message;
		}

		public List<string> ParseCDSFile(string originalFileName, string filePath, List<string> message, out List<string> result)
		{
			result = new List<string>();
			try
			{
				var loader = new CDSUploader();
				var parser = loader.GetDataParser();
				var rawData = parser.ExcelParse(originalFileName, filePath);

				// The CDS header check runs first, then the null-column check. Load runs only when
				// both pass, otherwise result stays empty.
				var errorMessage = loader.ValidateCDSFile(rawData);

				if (String.IsNullOrEmpty(errorMessage))//check header columns
				{
					var dataProcessor = loader.GetDataProcessor();
					FileEntity entity = dataProcessor.ExcelProcess(rawData, filePath);
					message = loader.ValidateNullColumns(entity.ContentData, entity.DicLists, entity.Headers);
					if (message.Count == 0)
					{
						result = loader.Load(entity);
					}
				}
				else
				{
					message.Add(errorMessage);
				}
				File.Delete(filePath);
			}
			catch (Exception ex)
			{
				// The exception text is appended to whichever list message holds at that point.
				message.Add(ex.Message);
				TraceLog.LogException("UserControlTestPage:ParseCDSFile", ex);
			}
			return message;
		}

	}
}
