/*
 * Loads operator rows from a FileEntity into the database through one DataAccessor. Load first
 * converts every row to an OperatorDataRow, then saves each row whose sequence GUID is not yet
 * stored. When a row names a manager that is not stored yet, _LoadRow saves the manager's row
 * first so the reference can be set. A set of in-progress sequences keeps a manager cycle from
 * recursing forever.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Linq.Expressions;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
/// <summary>
/// This class is used to be load data for Operator.
/// </summary>
public class OperatorLoader:BaseDataLoader
{
	public override int Load(FileEntity entity)
	{
		int numOfEntities = 0;
		DataAccessor da = new DataAccessor();
		
		// Filled before the loop because _LoadRow looks up manager rows anywhere in the file.
		_FillInputData(entity.ContentData);

		foreach (var row in _InputDate)
		{
			// check if already exist, if exist do nothing.
			Guid seq = Guid.Parse(row.SequenceNum);
			OperatorDO op = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).
				Where(c => c.SequenceNum == seq).FirstOrDefault();
			if(op == null)
			{
				// Only the row in hand is counted; a manager saved earlier through recursion is
				// found by the existence check when its turn comes and is skipped.
				numOfEntities += _LoadRow(row, da);
			}
		}
		return numOfEntities;
	}

	private List<OperatorDataRow> _InputDate = new List<OperatorDataRow>();

	/// <summary>
	/// Sequences already passed to _LoadRow in this instance.
	/// </summary>
	private HashSet<string> _RowsInProgress = new HashSet<string>();

	private int _LoadRow(OperatorDataRow row, DataAccessor da)
	{
		// Marked before recursing so that a cycle stops: if A manages B and B manages A, loading A
		// loads B, B finds A in progress and is saved without a manager, and then A gets B as its
		// manager.
		_RowsInProgress.Add(row.SequenceNum);
		Guid locSeq = Guid.Parse(row.HomeLocationSequenceNum);
		BaseDO locationDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).
			Where(c => c.SequenceNum == locSeq).FirstOrDefault();
		OperatorDO op = (OperatorDO)_CreateDO(row, locationDO, null);
		if (!String.IsNullOrEmpty(row.ManagerSeqenceNum))
		{
			Guid managerSeq = Guid.Parse(row.ManagerSeqenceNum);
			OperatorDO manger = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).
				Where(c => c.SequenceNum == managerSeq).FirstOrDefault();
			// A manager that is neither stored nor in progress must have a row in this file, or
			// First throws InvalidOperationException.
			if (manger == null && !_RowsInProgress.Contains(row.ManagerSeqenceNum))
			{
				var mngerRow = _InputDate.Where(c=>c.SequenceNum == row.ManagerSeqenceNum).First();
				_LoadRow(mngerRow, da);
				manger = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).
					Where(c => c.SequenceNum == managerSeq).FirstOrDefault();
			}
			op.Manager = manger;
		}
		
		// Saved immediately so that later lookups by sequence find this operator.
		da.SaveChanges(op);
		return 1;
	}

	private BaseDO _CreateDO(OperatorDataRow row, 
		BaseDO locationDO, BaseDO opManagerDO)
	{
		OperatorDO op = new OperatorDO();
		op.FirstName = row.FirstName;
		op.LastName = row.LastName;
		op.MiddleName = row.MiddleName;
		op.Password = row.Password;
		op.Code = row.Code;
		// Any value other than "0", including an empty one, becomes true.
		op.Lockout = row.Lockout.Equals("0") ? false : true;
		op.IsManager = row.IsManager.Equals("0") ? false : true;
		op.Email = row.Email;
		op.Active = row.Active.Trim();
		op.HomePhone = row.HomePhone;
		op.MobilePhone = row.MobilePhone;
		op.WorkPhone = row.WorkPhone;
		Guid seq = Guid.Parse(row.SequenceNum);
		op.SequenceNum = seq;
		op.HomeLocation = (LocationDO)locationDO;
		if (opManagerDO != null)
		{
			op.Manager = (OperatorDO)opManagerDO;
		}
		return op;
	}

	/// <summary>
	/// Columns are positional: each line needs at least 15 cells, from first name at 0 to manager
	/// sequence at 14, or indexing throws.
	/// </summary>
	private void _FillInputData(List<List<string>> data)
	{
		foreach (var eachLine in data)
		{
			OperatorDataRow tempRow = new OperatorDataRow();
			tempRow.FirstName = eachLine[0];
			tempRow.LastName = eachLine[1];
			tempRow.MiddleName = eachLine[2];
			tempRow.Code = eachLine[3];
			tempRow.Password = eachLine[4];
			tempRow.IsManager = eachLine[5];
			tempRow.Lockout = eachLine[6];
			tempRow.Active = eachLine[7];
			tempRow.Email = eachLine[8];
			tempRow.HomePhone = eachLine[9];
			tempRow.WorkPhone = eachLine[10];
			tempRow.MobilePhone = eachLine[11];
			tempRow.SequenceNum = eachLine[12];
			tempRow.HomeLocationSequenceNum = eachLine[13];
			tempRow.ManagerSeqenceNum = eachLine[14];
			_InputDate.Add(tempRow);
		}
	}
}//end of class definition

internal class OperatorDataRow
{
	public string FirstName {get;set;}
	public string LastName {get;set;}
	public string MiddleName {get;set;}
	public string Code {get;set;}
	public string Password {get;set;}
	public string Lockout {get;set;}	
	public string Active {get;set;}
	public string IsManager {get;set;}
	public string Email {get;set;}
	public string HomePhone {get;set;}
	public string WorkPhone {get;set;}
	public string MobilePhone {get;set;}
	public string SequenceNum {get;set;}
	public string HomeLocationSequenceNum {get;set;}
	public string ManagerSeqenceNum {get;set;}
}
}
