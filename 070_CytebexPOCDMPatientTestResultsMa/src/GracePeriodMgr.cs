/*
 * Holds patient test results in a process-wide queue for a configurable number of minutes before
 * releasing them. Tests enter from storage, as patient tests flagged as repeat-in-grace-period, on
 * Initialize and before every queue check. They also enter through ProcessIncomingTest, and each
 * is turned into a TestInfo snapshot keyed by record ID, so it is queued once. ProcessQueuedTests
 * then drops every test whose in-memory receive time is older than the grace period, clears its
 * stored flag and returns the IDs to the caller. The queue is static and every public member
 * except the GracePeriod getter serializes on one static lock, so all instances share and guard
 * the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

using Cytebex.POC.Common;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{
	public class GracePeriodMgr : IGracePeriodMgr
	{
		/// <summary>
		/// Keyed by TestRecordDO.ID; static, so every instance sees the same queue, and it must
		/// only be touched under lockObj.
		/// </summary>
		static private Dictionary<long, TestInfo> _onHoldTests = new Dictionary<long,TestInfo>();
		/// <summary>
		/// Last grace period loaded, used as minutes; stays 0 until the first load.
		/// </summary>
		static private int _gracePeriod = 0;
		/// <summary>
		/// Snapshot built by _GetTestInfo; ReceiveTime, the moment the snapshot was made, is the
		/// only field that decides when the test expires.
		/// </summary>
		private class TestInfo
		{
			public long     TestPKID {get; set;}
			public string   PatientID		{get; set;}
			public string   TestPanelIdentifier		{get; set;}
			public DateTime TestTime		{get; set;}
			public DateTime ReceiveTime		{get; set;}
			public long     CartridgeTypePKID		{get; set;}
			public long     LocationPKID		{get; set;}
			public bool HoldingStatus		{get; set;}
		}
		private class IntervalInfo
		{
			public long CartridgeTypePKID		{get; set;}
			public int  DefaultInterval		{get; set;}
			public Dictionary<long, int> IntervalsByLocation {get; set;}
		}


		//Getter because we want to be able to reload the data periodically
		public int GracePeriod
		{
			// Not locked itself; inside this class it is only reached from
			// _RemoveOldTestsAndSendToLIS, which already runs under lockObj.
			get
			{
				_gracePeriod = _LoadGracePeriod();
				return(_gracePeriod);
			}
		}
		

		static private int _LoadGracePeriod()
		{
			// Read before the try, so a failure reading configuration propagates to the caller
			// instead of being logged here; a missing or non-numeric setting gives 0.
			int retVal = _TimeoutValue("RepeatReleaseGracePeriod");
			int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
			try
			{
				string msg = "GRACEPERIOD: THREAD (" + id + ") :Entering GracePeriodMgr._LoadGracePeriod at " +
					DateTime.Now.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
				DataAccessor dataAccessor = new DataAccessor();
				msg = "GRACEPERIOD: THREAD (" + id + ") :Exited GracePeriodMgr._LoadGracePeriod at " +
					DateTime.Now.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
			}
			catch(Exception exp)
			{
				string msg = "GRACEPERIOD: THREAD (" + id + ") :CRASH during GracePeriodMgr.LoadRepeatIntervals at " +
					DateTime.Now.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
				TraceLog.LogException("GracePeriodMgr", exp);
			}
			return(retVal);
		}

		/// <summary>
		/// Static like the queue, so separate instances still exclude each other.
		/// </summary>
		static private object lockObj = new Object();
		/// <summary>
		/// Seeds the queue from storage; exceptions are logged and swallowed, and tests already
		/// queued are skipped, so calling it again adds nothing twice.
		/// </summary>
		public void Initialize()
		{
			lock(lockObj)
			{
				int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
				try
				{
					string msg = "GRACEPERIOD: THREAD (" + id + ") :Entering GracePeriodMgr.Initialize at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
					_ProcessUnReleasedTests();
					msg = "GRACEPERIOD: THREAD (" + id + ") :Exited GracePeriodMgr.Initialize at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
				}
				catch(Exception exp)
				{
					string msg = "GRACEPERIOD: THREAD (" + id + ") :CRASH during GracePeriodMgr.Initialize at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
					TraceLog.LogException("GracePeriodMgr", exp);
				}
			}
		}
		public int LoadGracePeriod()
		{
			lock(lockObj)
			{
				_gracePeriod = _LoadGracePeriod();
				return (_gracePeriod);
			}
		}
		/// <summary>
		/// Records matched here already have RepeatInGracePeriod set, so their TestInfo has
		/// HoldingStatus true and _AddNewTest does not write the flag again. Their ReceiveTime is
		/// the load time, not CreateTime, so after a restart a stored test waits a full period from
		/// when it is reloaded.
		/// </summary>
		private void _ProcessUnReleasedTests()
		{
			DataAccessor dataAccessor = new DataAccessor();
			var entities = dataAccessor.LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges);
			IOrderedQueryable<TestRecordDO> unReleasedTests = entities.Where(c =>c.TestType.Name=="PATIENT" && c.RepeatInGracePeriod==true).OrderBy(c=>c.CreateTime);
			
			if(null != unReleasedTests)
			{
				if(0 < unReleasedTests.Count())
				{
					foreach(var rec in unReleasedTests)
					{
						var info = _GetTestInfo(rec);
						if(null != info)
						{
							_AddNewTest(info);
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns true only when the test was newly queued; null info, a duplicate ID or any
		/// exception gives false.
		/// </summary>
		public bool ProcessIncomingTest(TestRecordDO rec)
		{
			lock(lockObj)
			{
				bool bSuccess = false;
				
				int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
				try
				{
					string msg = "GRACEPERIOD: THREAD (" + id + ") :Entering " +
						"GracePeriodMgr.ProcessIncomingTest (" + rec.ID + ", " + rec.RecordKey + ") at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
					var info = _GetTestInfo(rec);
					if(null != info)
					{
						bSuccess = _AddNewTest(info);
					}
					msg = "GRACEPERIOD: THREAD (" + id + ") :Exited from " +
						"GracePeriodMgr.ProcessIncomingTest (" + rec.ID + ", " + rec.RecordKey + ") at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
				}
				catch(Exception exp)
				{
					string msg = "GRACEPERIOD: THREAD (" + id + ") :CRASH during GracePeriodMgr.ProcessIncomingTest at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
					TraceLog.LogException("GracePeriodMgr", exp);
				}
				return(bSuccess);
			}
		}
		/// <summary>
		/// A duplicate ID leaves the existing entry and its original ReceiveTime untouched and
		/// returns false. For a new, unflagged test the flag is persisted before the dictionary
		/// add, so if that write throws the test is not held in memory either.
		/// </summary>
		private bool _AddNewTest(TestInfo patientTest)
		{
			bool bSuccess = false;
			int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
			string msg = "GRACEPERIOD: THREAD (" + id + ") :There are " + _onHoldTests.Count +
				" tests in queue BEFORE _AddNewTest().";
			TraceLog.LogInfo("GracePeriodMgr", msg);
			if(!_onHoldTests.ContainsKey(patientTest.TestPKID))
			{
				bSuccess = _CheckForAddToQueue();
				if(true == bSuccess)
				{
					if(false == patientTest.HoldingStatus)
					{
						patientTest.HoldingStatus = true;
						PatientTestRecordMgr mgr = new PatientTestRecordMgr();
						mgr.UpdateGracePeriodIndicator(patientTest.TestPKID, patientTest.HoldingStatus);
					}
					
					_onHoldTests.Add(patientTest.TestPKID, patientTest);
				}
				msg = "GRACEPERIOD: THREAD (" + id + ") :There are " + _onHoldTests.Count +
					" tests in queue AFTER _AddNewTest().";
				TraceLog.LogInfo("GracePeriodMgr", msg);
			}
			return (bSuccess);
		}

		/// <summary>
		/// Flagged records are reloaded first, then expired tests are removed. Any exception,
		/// including a failed flag update, is logged and yields an empty list, so the caller only
		/// gets IDs whose stored flag was cleared.
		/// </summary>
		public List<long> ProcessQueuedTests()
		{
			lock(lockObj)
			{
				List<long> testsToSend = new List<long>();
				
				int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
				string msg = "GRACEPERIOD: THREAD (" + id + ") :Entering ProcessQueuedTests(), " +
					_onHoldTests.Count + " tests in queue at " +
					DateTime.Now.ToLongTimeString();
				try
				{
					// tests held by another program (103 stores the MeterCOM results) are read back by their flag
					_ProcessUnReleasedTests();
					if(0 < _onHoldTests.Count)
					{
						TraceLog.LogInfo("GracePeriodMgr", msg + " Calling _RemoveOldTestsAndSendToLIS()");
						testsToSend = _RemoveOldTestsAndSendToLIS();
					}
				}
				catch(Exception exp)
				{
					msg = "GRACEPERIOD: THREAD (" + id + ") :CRASH during GracePeriodMgr.ProcessQueuedTests() at " +
						DateTime.Now.ToLongTimeString();
					TraceLog.LogInfo("GracePeriodMgr", msg);
					TraceLog.LogException("GracePeriodMgr", exp);
				}
				msg = "GRACEPERIOD: THREAD (" + id + ") :Exiting ProcessQueuedTests(), " +
					_onHoldTests.Count + " tests in queue " + DateTime.Now.ToLongTimeString();
				return(testsToSend);
			}
		}
		private TestInfo _GetTestInfo(TestRecordDO rec)
		{
			int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
			// Checks run in order: missing record or non-positive ID, already sent to LIS, then no
			// test items; each returns null so the test is never queued.
			if(null == rec || 0 >= rec.ID)
			{
				string msg = "GRACEPERIOD: THREAD (" + id + ") :Not enough Test Info (" +
					(null == rec ? 0 : rec.ID) + ", " +
					(null == rec ? null : rec.RecordKey) +
					") for checking GRACEPERIOD at " + DateTime.Now.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
				return(null);
			}
			
			PatientTestRecordMgr mgr = new PatientTestRecordMgr();
			
			if(mgr.IsLISSent(rec) == true)
			{
				string msg = "GRACEPERIOD: THREAD (" + id + ") :The record (" + rec.ID + ", " + rec.RecordKey +
					") has been sent as of " +
					DateTime.Now.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
				return(null);
			}
			
			if(0 == rec.TestItems.Count())
			{
				string msg = "GRACEPERIOD: THREAD (" + id + ") :No results (" + rec.ID + ", " + rec.RecordKey +
					") for checking GRACEPERIOD at " + DateTime.Now.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
				return(null);
			}

			// One timestamp feeds both fields, so a test without MeasureEndTime gets TestTime
			// equal to ReceiveTime.
			DateTime diffTime = DateTime.Now;
			TestInfo info = new TestInfo
			{
				TestPKID = rec.ID,
				PatientID = rec.PatientID,
				TestPanelIdentifier = _GetPanelIdentifier(rec.TestItems.OrderBy(c=>c.Name).ToList()),
				TestTime = (false == rec.MeasureEndTime.HasValue) ? diffTime : rec.MeasureEndTime.Value.DateTime,
				ReceiveTime = diffTime,
				LocationPKID = (null == rec.Device || null == rec.Device.Location) ? 0 : rec.Device.Location.ID,
				CartridgeTypePKID = (null == rec.CartridgeType) ? 0 : rec.CartridgeType.ID,
				HoldingStatus = rec.RepeatInGracePeriod
			};
			return(info);
		}
		/// <summary>
		/// Items arrive sorted by name and each non-empty name is prefixed with a pipe, so items
		/// "GLU" and "ALB" give "|ALB|GLU"; no named items give an empty string.
		/// </summary>
		private string _GetPanelIdentifier(List<TestItemDO> testItems)
		{
			string panelIdentifier = string.Empty;
			foreach(var item in testItems)
			{
				if(false == string.IsNullOrEmpty(item.Name))
				{
					panelIdentifier += "|" + item.Name;
				}
			}
			return(panelIdentifier);
		}
		/// <summary>
		/// Always true, so every test that is not a duplicate is queued.
		/// </summary>
		private bool _CheckForAddToQueue()
		{
			return(true);
		}
		

		/// <summary>
		/// This method removes old tests from the queue
		/// </summary>
		private List<long> _RemoveOldTestsAndSendToLIS()
		{
			List<long> removedTests = new List<long>();
			var currentTime = DateTime.Now;
			int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
			string msg = "GRACEPERIOD: THREAD (" + id + ") :There are " + _onHoldTests.Count +
				" tests in queue BEFORE _RemoveOldTestsAndSendToLIS().";
			TraceLog.LogInfo("GracePeriodMgr", msg);
			if(0 < _onHoldTests.Count)
			{
				PatientTestRecordMgr mgr = new PatientTestRecordMgr();
				int intervalApplied = 0;
				var timeToCheck = currentTime;
				// Reloads configuration, so a changed setting applies at this check.
				intervalApplied = GracePeriod;
				// With a 15-minute period at 10:30 the cutoff is 10:15: a test received at 10:10
				// expires, one received at 10:20 or exactly 10:15 stays, because the comparison is
				// strict. A period of 0 expires everything received before now.
				timeToCheck = DateTime.Now.AddMinutes(-intervalApplied);
				
				var grace = from entity in _onHoldTests
							where entity.Value.ReceiveTime < timeToCheck
							select entity.Key;
				if(null != grace)
				{
					if(0 < grace.Count())
					{
						// Copied to a list so the dictionary is not enumerated by the query while
						// entries are later removed.
						List<long> recList = new List<long>(grace.ToList());
						foreach(var gracePatientKey in recList)
						{
							if(_onHoldTests.ContainsKey(gracePatientKey))
							{
								removedTests.Add(gracePatientKey);
							}
						}
					}
				}
				// This runs even when nothing expired, so it may be called with an empty list. The
				// ids are cleared in storage before they leave the in-memory queue, so a failed
				// write leaves them queued for the next check.
				mgr.UpdateGracePeriodIndicator(removedTests, false);
				foreach(var removedKey in removedTests)
				{
					_onHoldTests.Remove(removedKey);
				}
			}
			msg = "GRACEPERIOD: THREAD (" + id + ") :There are " + _onHoldTests.Count +
				" tests in queue AFTER _RemoveOldTestsAndSendToLIS().";
			TraceLog.LogInfo("GracePeriodMgr", msg);
			return(removedTests);
		}
		/// <summary>
		/// Only the in-memory entry is removed and an unknown ID is ignored; the stored flag is not
		/// cleared, so a record still flagged in storage and not yet sent is reloaded by the next
		/// ProcessQueuedTests.
		/// </summary>
		public void RemoveTestFromQueue(long testID)
		{
			lock(lockObj)
			{
				int id = System.Threading.Thread.CurrentThread.ManagedThreadId;
				string msg = "GRACEPERIOD: THREAD (" + id + ") : RemoveTestFromQueue(" + testID + ").";
				TraceLog.LogInfo("GracePeriodMgr", msg);
				if(_onHoldTests.ContainsKey(testID))
				{
					_onHoldTests.Remove(testID);
				}
				DateTime d = DateTime.Now;
				msg = "GRACEPERIOD: THREAD (" + id + ") : " + _onHoldTests.Count +
					" tests left in queue at " + d.ToLongTimeString();
				TraceLog.LogInfo("GracePeriodMgr", msg);
			}
		}
		/// <summary>
		/// Uses the first configuration row with the exact name; int.TryParse leaves ret at 0 when
		/// the value is not an integer.
		/// </summary>
		static private int _TimeoutValue(string timeoutName)
		{
			DataAccessor dataAccessor = new DataAccessor();
			SysConfigValueDO wifiTimeoutValue = dataAccessor.LoadQuery<SysConfigValueDO>().FirstOrDefault(c => c.Name == timeoutName);
			int ret = 0;
			if( null != wifiTimeoutValue)
			{
				int.TryParse(wifiTimeoutValue.Value, out ret);
			}
			return ret;
		}

	}
}
