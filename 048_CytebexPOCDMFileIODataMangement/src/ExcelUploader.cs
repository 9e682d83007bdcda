/*
 * Supplies the Excel parser and processor to the base UploadMgr, routes a parsed file to the
 * loader named in its metadata, and checks rows for blank required columns. The validators take a
 * map from column index to a required flag. They report rows numbered from 5, so the first data
 * row appears as row 5.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Data.SqlClient;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExcelUploader : UploadMgr
    {
        public override IDataProcessor GetDataProcessor()
        {
            return new ExcelDataProcessor();
        }

        public override IDataParser GetDataParser()
        {
            return new ExcelParser();
        }

        public override List<string> Load(FileEntity entity)
        {
            var msgList = new List<string>();

			// Dispatch is by exact HandlerName string; any unlisted name falls through to
			// BaseDataLoader.
			switch (entity.MetaInfoData.HandlerName)
			{
				case "ExcelCertificationLoader":
					{
						IDataLoader loader = new ExcelCertificationLoader();

						msgList = loader.ExcelLoad(entity);
						
						break;
					}
				case "ExcelDeviceLoader":
					{
						IDataLoader loader = new ExcelDeviceLoader();

						msgList = loader.ExcelLoad(entity);
						
						break;
					}
				case "ExcelLocationLoader":
					{
						IDataLoader loader = new ExcelLocationLoader();

						msgList = loader.ExcelLoad(entity);
						
						break;
					}
				case "ExcelCompetencyLoader":
                    {
                        IDataLoader loader = new ExcelCompetencyLoader();

                        msgList = loader.ExcelLoad(entity);

                        break;
                    }
                default:
					{
						IDataLoader loader = new BaseDataLoader();

						msgList = loader.ExcelLoad(entity);
						
						break;
					}
			}

            return msgList;
        }


		/// <summary>
		/// Department emptiness is remembered and reported once, when a later column is non-empty.
		/// Facility is reported at once.
		/// </summary>
		public override List<string> ValidateNullColumns4Location(List<List<string>> rows , IDictionary<int, bool> dicList)
		{
			var msgList = new List<string>();
			// Zero-based, and reported as 5 + row, so the third data row is reported as 8.
			int row = 0;
			foreach (var r in rows)
			{
				int index = 0;
				bool isDeptEmpty = false;
				foreach (var c in r)
				{
					bool isRequired = false;
					// Columns without an entry in the map are not checked, but they still advance
					// index at the bottom of the loop.
					if (dicList.TryGetValue(index, out isRequired))
					{
						// Blank required cells in columns other than Department and Facility are
						// skipped here without any message.
						if (isRequired == true && c.Trim() == "")
						{
							if (index == (int)LocationInputDataColumnEnum.Department)
							{
								// A row whose checked columns after Department are all blank never
								// reports the missing Department.
								isDeptEmpty = true;
								// Advance the index before continue so the next cell is checked
								// against the next column.
								index++;
								continue;
							}
							if (index == (int)LocationInputDataColumnEnum.Facility)
							{
								msgList.Add(LabelMgr.GetParameterizedLabel("Msg_NotQualifiedRow_1", new string[] { (5 + row).ToString(), FileIOLabelConstants.Facility }));
							}
							index++;
							continue;
						}
						else
						{
							// Only columns present in the map reach this test, so a value in an
							// unchecked later column does not trigger the Department message.
							if (index > (int)LocationInputDataColumnEnum.Department && c.Trim() != "")
							{
								if (isDeptEmpty)
								{
									msgList.Add(LabelMgr.GetParameterizedLabel("Msg_NotQualifiedRow_1", new string[] { (5 + row).ToString(), FileIOLabelConstants.Department }));
									// Cleared so that one row yields at most one Department
									// message.
									isDeptEmpty = false;
								}
							}
						}
					}
					index++;
				}
				row++;
			}
			return msgList;
		}


		/// <summary>
		/// Gathers the header names of every blank required column in a row into one
		/// comma-separated message per row. For a first row with required columns 0 and 2 blank and
		/// headers Name and Code, it emits the row-5 message with "Name, Code". headers needs an
		/// entry for each checked index.
		/// </summary>
		public override List<string> ValidateNullColumns(List<List<string>> rows, IDictionary<int, bool> dicList, Header[] headers)
		{
			var msgList = new List<string>();
			int row = 0;
			foreach (var r in rows)
			{
				int index = 0;
				String str = string.Empty;
				foreach (var c in r)
				{
					bool isEmpty = false;
					// isEmpty receives the map's flag; true means the column must have a value.
					if (dicList.TryGetValue(index, out isEmpty))
					{
						if (isEmpty == true && c.Trim() == "")
						{
							if (str.Length > 0)
								str = str + ", " + headers[index].Name;
							else
								str = headers[index].Name;
						}
					}
					index++;
				}
				if (str.Length > 0)
				{
					msgList.Add(LabelMgr.GetParameterizedLabel("Msg_NotQualifiedRow_1", new string[] { (5 + row).ToString(), str }));                
				}
				row++;
			}
			return msgList;
		}
	}

}
