/*
 * Maps failed test record DDOs into display DTOs: a summary row per record for quality-check
 * lists, and a detail view with environment readings, result notes and internal simulator data.
 * DDOs2QualityCheckDTOs calls DDO2QualityCheckDTO once per record and keeps input order, while
 * DDO2QCCTestDetailDTO is called on its own for a single record. Text fields pass through
 * TestCommonUtils.DashNullOrEmpty, label keys through LabelMgr.GetRuntimeLabel, and missing or
 * empty annotation values become "-". The class has no fields, so no state is shared between
 * calls.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{
	public class QualityCheckConverter
	{
		/// <summary>
		/// A null list yields an empty list rather than null. A null entry still adds a DTO,
		/// because DDO2QualityCheckDTO returns a default DTO for it, so output positions match
		/// input positions.
		/// </summary>
		public List<QualityCheckDTO> DDOs2QualityCheckDTOs(List<FailedTestRecordDDO> records)
		{
			var result = new List<QualityCheckDTO>();
			QualityCheckDTO tmpQualityCheckDTO;
			if (records != null)
			{
				foreach (var fTestRecord in records)
				{
					tmpQualityCheckDTO = DDO2QualityCheckDTO(fTestRecord);
					result.Add(tmpQualityCheckDTO);
				}
			}
			return result;
		}

		/// <summary>
		/// A null record returns a DTO with every property left at its default instead of throwing.
		/// </summary>
		public QualityCheckDTO DDO2QualityCheckDTO(FailedTestRecordDDO record)
		{
			var result = new QualityCheckDTO();
			if (record != null)
			{
				result.TestRecordID = (int)record.ID;
				result.QualityCode = TestCommonUtils.DashNullOrEmpty(record.QCCCode);
				result.QCCType = TestCommonUtils.DashNullOrEmpty(record.QCCCodeTypeKey);
				result.QCCShortDescription = TestCommonUtils.DashNullOrEmpty(record.QCCDescription);
				result.SerialNo = TestCommonUtils.DashNullOrEmpty(record.SerialID);
				result.DeviceModel = TestCommonUtils.DashNullOrEmpty(record.DeviceModelDescription);
				result.Operator = TestCommonUtils.DashNullOrEmpty(record.OperatorName);
				// Operator and OperatorName both receive the same operator name.
				result.OperatorName = TestCommonUtils.DashNullOrEmpty(record.OperatorName);
				// OperatorID is HTML-encoded first, and the null-or-empty check then runs on the
				// encoded text.
				result.OperatorID = TestCommonUtils.DashNullOrEmpty(HTMLTagEncoder.Encode(record.OperatorID));
				result.Label = SvgMgr.ComposeSVGLabel(record.LabelUIID);
				result.TestType = TestCommonUtils.DashNullOrEmpty(LabelMgr.GetRuntimeLabel(record.TestTypeLabel));
				result.PatientID = TestCommonUtils.DashNullOrEmpty(record.PatientID);
				result.Location = TestCommonUtils.DashNullOrEmpty(CommonLabelConstants.OutputLocationDisplay(record.Location));
				// When TestTime is null, the DTO's TestTime keeps its default rather than being
				// set to a dash.
				if (record.TestTime != null)
				{
					result.TestTime = DateUtilities.ConvertToDateTimeString(record.TestTime);
				}
				result.CartridgeLot = TestCommonUtils.DashNullOrEmpty(record.CartridgeLotNum);
				// Comparing the nullable flag with true already rules out null. Only an explicit
				// true sends CartridgeTypeName through the runtime label lookup, and false or null
				// shows the raw name.
				if (record.CartridgeTypeNameLocalizeable == true && record.CartridgeTypeNameLocalizeable != null)
				{
					result.Cartridge = TestCommonUtils.DashNullOrEmpty(LabelMgr.GetRuntimeLabel(record.CartridgeTypeName));
				}
				else
				{
					result.Cartridge = TestCommonUtils.DashNullOrEmpty(record.CartridgeTypeName);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the detail view. The record is dereferenced without a null check, so it must not
		/// be null. Env entries and result notes are filled only when TestAnnotations has at least
		/// one item, but simulator rows are mapped regardless.
		/// </summary>
		public QCCTestDetailDTO DDO2QCCTestDetailDTO(FailedTestRecordDDO record)
		{
			var result = new QCCTestDetailDTO();

			result.DeviceModelName = record.DeviceModelName;
			result.TestRecordID = (int)record.ID;
			if (record.TestAnnotations != null && record.TestAnnotations.Count() > 0)
			{
				// Only ENV annotations feed the name mapping below. An ENV name not listed here is
				// dropped, and a name that repeats adds one entry for each occurrence.
				var annotations = record.TestAnnotations.Where(c => c.Type == "ENV").ToList();
				if (annotations != null && annotations.Count > 0)
				{
					foreach (var annotation in annotations)
					{
						TestRecordEnvDTO tmpEnv = null;
						if (annotation.Name == "Temperature")
						{
							// Temperature, pressure and voltage values pass through
							// NumberUtil.LocalizeDecimalPoint, while the other names copy their
							// text unchanged. In both cases an empty value becomes "-".
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.AmbientTemperature,
									Value = !string.IsNullOrEmpty(annotation.Value) ? NumberUtil.LocalizeDecimalPoint(annotation.Value) : "-",
									DisplayOrder = 1,
								};
						}
						else if (annotation.Name == "Pressure")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.AmbientPressure,
									Value = !string.IsNullOrEmpty(annotation.Value) ? NumberUtil.LocalizeDecimalPoint(annotation.Value) : "-",
									DisplayOrder = 2,
								};
						}
						else if (annotation.Name == "CLEW_Name")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.CLEWVersion,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 3,
								};
						}
						else if (annotation.Name == "Voltage")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.BatteryCharge,
									Value = !string.IsNullOrEmpty(annotation.Value) ? NumberUtil.LocalizeDecimalPoint(annotation.Value) : "-",
									DisplayOrder = 4,
								};
						}
						else if (annotation.Name == "PrefName")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.ProfileName,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 5,
								};
						}
						else if (annotation.Name == "PrefGuid")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.ProfileID,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 6,
								};
						}
						else if (annotation.Name == "mmAppName")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.MMAplication,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 7,
								};
						}
						else if (annotation.Name == "CoreSftName")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.OverallInstalledApplication,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 8,
								};
						}
						else if (annotation.Name == "FluidCode")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.FluidCode,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 12,
								};
						}
						else if (annotation.Name == "SensorCode")
						{
							tmpEnv = new TestRecordEnvDTO()
								{
									Name = TestRecordLabelConstants.SensorCode,
									Value = !string.IsNullOrEmpty(annotation.Value) ? annotation.Value : "-",
									DisplayOrder = 13,
								};
						}
						if (tmpEnv != null)
						{
							result.Env.Add(tmpEnv);
						}
					}

					// RecordKey must contain an underscore, because its second segment is shown as
					// the use count. For example, "A12_7_x" yields 7. The three fixed entries
					// (orders 9 to 11) are added only when at least one ENV annotation exists.
					string[] recordKeys = record.RecordKey.Split('_');
					var tmpEnv1 = new TestRecordEnvDTO()
						{
							Name = TestRecordLabelConstants.UseCount,
							Value = recordKeys[1],
							DisplayOrder = 9,
						};
					result.Env.Add(tmpEnv1);


					string uniqueID = "-";
					// The manufacturer ID comes from the first QCCExtraData annotation named
					// ManufactureID, and the product ID is found the same way below. Each defaults
					// to "-" only when no annotation is found; a found but empty value is kept as
					// it is, unlike the ENV values.
					var onlyOne = record.TestAnnotations.Where(c => c.Type == "QCCExtraData" && c.Name == "ManufactureID").FirstOrDefault();
					if (onlyOne != null)
					{
						uniqueID = onlyOne.Value;
					}

					tmpEnv1 = new TestRecordEnvDTO()
						{
							Name = TestRecordLabelConstants.ManufacturerID,
							Value = uniqueID,
							DisplayOrder = 10,
						};
					result.Env.Add(tmpEnv1);

					string productID = "-";
					var onlyOne2 = record.TestAnnotations.Where(c => c.Type == "QCCExtraData" && c.Name == "ProductID").FirstOrDefault();
					if (onlyOne2 != null)
					{
						productID = onlyOne2.Value;
					}
					tmpEnv1 = new TestRecordEnvDTO()
					{
						Name = TestRecordLabelConstants.ProductID,
						Value = productID,
						DisplayOrder = 11,
					};
					result.Env.Add(tmpEnv1);

					if (result.Env != null && result.Env.Count > 0)
					{
						// Sorting by DisplayOrder places the fixed entries 9 to 11 between
						// annotation entries 1 to 8 and 12 to 13, whatever order the annotations
						// arrived in.
						result.Env = result.Env.OrderBy(c => c.DisplayOrder).ToList();
					}

				}


				// CMT annotations become result notes that keep their own name and follow
				// annotation order. This step sits inside the non-empty TestAnnotations check but
				// outside the ENV check, so notes appear even when there are no ENV annotations.
				var resultNotes = record.TestAnnotations.Where(c => c.Type == "CMT").ToList();
				if (resultNotes != null && resultNotes.Count > 0)
				{
					foreach (var resultNote in resultNotes)
					{
						var tmpnote = new TestRecordResultNotesDTO()
							{
								Name = resultNote.Name,
								Value = !string.IsNullOrEmpty(resultNote.Value) ? resultNote.Value : "-",
							};
						result.ResultNotes.Add(tmpnote);
					}
				}
			}

			// When there are no simulators, InternalSim keeps the value the new DTO was
			// constructed with.
			if (record.InternalSimulators != null && record.InternalSimulators.Count > 0)
			{
				List<TestRecordInternalSimDTO> tmplist = new List<TestRecordInternalSimDTO>();
				foreach (var e in record.InternalSimulators)
				{
					var tmpsim = new TestRecordInternalSimDTO();
					tmpsim.channel = TestCommonUtils.DashNullOrEmpty(e.channel);
					tmpsim.Config = TestCommonUtils.DashNullOrEmpty(e.Config);
					tmpsim.chanOutcome = TestCommonUtils.DashNullOrEmpty(e.chanOutcome);
					tmpsim.ChanUnit = TestCommonUtils.DashNullOrEmpty(e.ChanUnit);
					tmpsim.L1 = TestCommonUtils.DashNullOrEmpty(e.L1);
					tmpsim.L1Outcome = TestCommonUtils.DashNullOrEmpty(e.L1Outcome);
					tmpsim.L2 = TestCommonUtils.DashNullOrEmpty(e.L2);
					tmpsim.L2Outcome = TestCommonUtils.DashNullOrEmpty(e.L2Outcome);
					tmpsim.L3 = TestCommonUtils.DashNullOrEmpty(e.L3);
					tmpsim.L3Outcome = TestCommonUtils.DashNullOrEmpty(e.L3Outcome);
					tmpsim.Analyte = TestCommonUtils.DashNullOrEmpty(e.Analyte);
					tmplist.Add(tmpsim);
				}
				result.InternalSim = tmplist;
			}
			return result;
		}
	}
}
