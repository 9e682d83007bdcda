/*
 * Builds one QC test record from a CommonQCResultInputDTO and inserts it. Test items and their
 * per-item notes, panel notes and extra items are converted by the sibling persisters. Device,
 * operator and reagent fields are then copied, the record key is composed, and the record is
 * marked New. Everything goes in one SaveChanges on a fresh DataAccessor.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
	public class PiccoloQCPersister<T> where T : BaseTestRecordInputDTO
	{

		/// <summary>
		/// Set only when the constructor receives a CommonQCResultInputDTO; Save reads it from its
		/// first line and needs it to be non-null.
		/// </summary>
		private CommonQCResultInputDTO _qcTestRecordInputDTO;

		public PiccoloQCPersister(T  dto)
		{
			if (dto is CommonQCResultInputDTO) _qcTestRecordInputDTO = dto as CommonQCResultInputDTO;
		}

		public void Save()
		{
			// A new DataAccessor per Save; the record and all child items, annotations and extra
			// items are written by the single SaveChanges at the end.
			DataAccessor da = new DataAccessor();

			List<TestAnnotationDO> testItemsNotes;
			// GetTestItemsDOList copies AnalytePKID and FlagPKID as they stand on the input items
			// and does not look them up, so those must already be filled.
			List<TestItemDO> testItems = PiccoloTestItemPersister.GetTestItemsDOList(_qcTestRecordInputDTO.TestItems.ToList(),_qcTestRecordInputDTO.TestTime, out testItemsNotes);

			// Starts as an empty list rather than null so the annotation loop below runs
			// harmlessly when there are no panel notes.
			List<TestAnnotationDO> testAnnotations = new List<TestAnnotationDO>();
			if (_qcTestRecordInputDTO.Notes != null && _qcTestRecordInputDTO.Notes.Count > 0)
			{
				testAnnotations = PiccoloServiceNotesPersister.Save(_qcTestRecordInputDTO.Notes,_qcTestRecordInputDTO.TestTime);

			}

			// Stays null when there are no extra items, and that null is what goes into
			// ExtraItems.
			List<ExtraItemDO> extraItem = null;

			if (_qcTestRecordInputDTO.ExtraItems != null && _qcTestRecordInputDTO.ExtraItems.Count > 0)
			{
				extraItem = PiccoloExtraDataPersister.Save(_qcTestRecordInputDTO.ExtraItems.ToList());

			}

			TestRecordDO testRecordDO = new TestRecordDO();

			testRecordDO.DevicePKID =  _qcTestRecordInputDTO.DeviceDTO.ID;
			testRecordDO.DeviceModelPKID = _qcTestRecordInputDTO.DeviceDTO.DeviceModelPKID;
			// Operator data is optional. OperatorPKID is set only for a positive ID, so an
			// unresolved operator leaves it at its default.
			if (_qcTestRecordInputDTO.OperatorDTO != null)
			{
				if (_qcTestRecordInputDTO.OperatorDTO.OperatorPKID > 0)
				{
					testRecordDO.OperatorPKID = _qcTestRecordInputDTO.OperatorDTO.OperatorPKID;
				}
				// "SCN" when the operator ID was scanned, "MAN" when it was typed.
				testRecordDO.OperatorDataInputType = (_qcTestRecordInputDTO.OperatorDTO.OperatorIDScanned) ? "SCN" : "MAN";
				testRecordDO.OriginalOperatorID = _qcTestRecordInputDTO.OperatorDTO.OperatorID;
				testRecordDO.InvalidOperator = null; // shoehorned from POC.Service.managementService column reference
				testRecordDO.OperatorCertified = null; // shoehorned from POC.Service.managementService column reference

			}
			testRecordDO.CartridgeLotPKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeLotPKID;
			testRecordDO.CartridgeTypePKID = _qcTestRecordInputDTO.ReagentDTO.CartridgeTypePKID;
			testRecordDO.CartridgeSerialsNum = _qcTestRecordInputDTO.ReagentDTO.LotNum;
			testRecordDO.PanelName = _qcTestRecordInputDTO.ReagentDTO.TypeName;

			CachedItemDTO SampleItemDTO = null;
			// Only QC tests get a test type; for any other type SampleItemDTO stays null and the ID
			// conversion below throws.
			if( _qcTestRecordInputDTO.TestTypeName==TestResultType.QC)
			{
				//Quality tests use the EQC test type.
				SampleItemDTO = AppCacheMgr.GetInstance().GetCachedTestTypeByName("EQC");
				testRecordDO.Description = "EQC";
			}

			testRecordDO.TestTypePKID = Convert.ToInt64(SampleItemDTO.ID);
			testRecordDO.ReagentValidated = null; // shoehorned from POC.Service.managementService column reference
			// TestTypeName is QC by this point, so the key takes the "Q_" form.
			testRecordDO.RecordKey = PiccoloRecordKeyPersister.ComposeKey<CommonQCResultInputDTO>(_qcTestRecordInputDTO);
			testRecordDO.MeasureEndTime = _qcTestRecordInputDTO.TestTime; // same as TestTime
			testRecordDO.TestLocation = _qcTestRecordInputDTO.DeviceDTO.RemoteIPAddress; // copy from IP address
			// Marked as a repeat when Reason equals the name of ReasonCode.R.
			testRecordDO.Repeat = (_qcTestRecordInputDTO.Reason == ReasonCode.R.ToString()); //shoehorned from POC.Service.managementService column reference

			testRecordDO.LocationPKID = _qcTestRecordInputDTO.DeviceDTO.LocationPKID;
			testRecordDO.FacilityPKID = _qcTestRecordInputDTO.DeviceDTO.FacilityPKID;
			testRecordDO.DeptPKID = _qcTestRecordInputDTO.DeviceDTO.DeptPKID;
			testRecordDO.TestItems = testItems;
			testRecordDO.TestAnnotations = new List<TestAnnotationDO>();
			// Per-item analyte notes go in first, then panel notes, so annotation order is items
			// before panel.
			foreach (TestAnnotationDO testItemNotesDO in testItemsNotes)
			{
				testRecordDO.TestAnnotations.Add(testItemNotesDO);
			}
			foreach (TestAnnotationDO testAnnotation in testAnnotations)
			{
				testRecordDO.TestAnnotations.Add(testAnnotation);
			}
			testRecordDO.ExtraItems = extraItem;
			// The New state makes SaveChanges insert the record rather than update it.
			testRecordDO.SetState(DOState.New);

			da.SaveChanges(testRecordDO);
		}
	}
}
