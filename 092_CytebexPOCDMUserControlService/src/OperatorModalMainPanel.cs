/*
 * Builds the ASP.NET control tree for an operator detail modal. BuildUI loads one operator by
 * primary key, then stacks a localized heading, a key/value table of personal details and a
 * certification status grid inside one Panel. _OperatorInfoTable and _CertificationStatusTable
 * only lay out rows. Their text comes from _GetOperatorInfo and _GetCertificate, which HTML-encode
 * data values because TableCell.Text is written to the page as raw markup. Each certificate's
 * status is chosen by comparing its granted expiration against OperatorMgr's due date and the
 * current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.OperatorManagement;
using System.Data.Objects;

namespace Cytebex.POC.DM.UserControlService
{
  /// <summary>
  /// Holds no state, so every BuildUI call queries the database and builds a fresh tree, and one
  /// instance can be reused.
  /// </summary>
  public class OperatorModalMainPanel
  {
  

    public Panel BuildUI(int operatorPKID) 
    {
      // MergeOption.OverwriteChanges refreshes any already tracked copy with database values, so
      // the modal shows current data. First throws InvalidOperationException when no operator has
      // this ID, so callers must pass an existing key.
      OperatorDO operatorWithCert = (from c in DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges) where c.ID == operatorPKID select c).First();

      Panel contentPanel = new Panel();
      contentPanel.CssClass = "oprDetails";
      Label oprPanelLabel = new Label();
      oprPanelLabel.Text = UILabelDef.Localize(UILabelDef.OperatorDetails);
      contentPanel.Controls.Add(oprPanelLabel);

      Panel oprTablePanel = new Panel();
      oprTablePanel.Controls.Add(_OperatorInfoTable(operatorWithCert));
      contentPanel.Controls.Add(oprTablePanel);

     
      // The certification grid sits two panels deep (mainPanel, then rightSide) below the operator
      // table, and the inner certTable carries the gridDivModal class and its own heading.
      Panel mainPanel = new Panel();
      Panel rightSide = new Panel();
      Panel certTable = new Panel();

      certTable.CssClass = "gridDivModal";
      Label certPanelLabel = new Label();
      certPanelLabel.Text = UILabelDef.Localize(UILabelDef.CertificationStatus);
      certTable.Controls.Add(certPanelLabel);
      certTable.Controls.Add(_CertificationStatusTable(operatorWithCert));
      rightSide.Controls.Add(certTable);
      
      mainPanel.Controls.Add(rightSide);
      contentPanel.Controls.Add(mainPanel);

      return contentPanel;
    }
 
    /// <summary>
    /// Emits one two-cell row per entry, in the order _GetOperatorInfo returns them, with the label
    /// cell 300 wide and the value cell 400 wide.
    /// </summary>
    private Table _OperatorInfoTable(OperatorDO op)
    {
      Table table = new Table();
      table.CssClass = "oprModalTbl";
      List<KeyValueInfoDTO> operatorInfoDTOList = _GetOperatorInfo(op);
    
      foreach (KeyValueInfoDTO item in operatorInfoDTOList)
      {
        TableRow tr = new TableRow();

        TableCell tdKey = new TableCell();
        tdKey.Width = 300;
        tdKey.Text = item.Key;

        tr.Cells.Add(tdKey);

        TableCell tdValue = new TableCell();
        tdValue.Width = 400;
        tdValue.Text = item.Value;

        tr.Cells.Add(tdValue);

        table.Rows.Add(tr);
      }
      return table;
    }

    /// <summary>
    /// The header row comes first and fixes five columns. Each data cell below reuses the matching
    /// width (100, 100, 200, 200, 100), so adding or moving a column means changing the header and
    /// the row loop together.
    /// </summary>
    private Table _CertificationStatusTable(OperatorDO op)
    {
      Table table = new Table();
      table.CssClass = "gridTBL";
      
      TableRow tr = new TableRow();
      TableHeaderCell thCell = new TableHeaderCell();
      thCell.Width = 100;
      thCell.Text = UILabelDef.Localize(UILabelDef.DeviceModel);
      tr.Cells.Add(thCell);

      thCell = new TableHeaderCell();
      thCell.Width = 100;
      thCell.Text = UILabelDef.Localize(UILabelDef.Cartridge);
      tr.Cells.Add(thCell);

      thCell = new TableHeaderCell();
      thCell.Width = 200;
      thCell.Text = UILabelDef.Localize(UILabelDef.StartDate);
      tr.Cells.Add(thCell);

      thCell = new TableHeaderCell();
      thCell.Width = 200;
      thCell.Text = UILabelDef.Localize(UILabelDef.ExpirationDate);
      tr.Cells.Add(thCell);

      thCell = new TableHeaderCell();
      thCell.Width = 100;
      thCell.Text = UILabelDef.Localize(UILabelDef.Status);
      tr.Cells.Add(thCell);

 
      table.Rows.Add(tr);

      List<CertificateDTO> certificateList = _GetCertificateStates(op);

      foreach (CertificateDTO cert in certificateList)
      {
        TableRow tableRow = new TableRow();

        TableCell deviceModelCell = new TableCell();
        deviceModelCell.Width = 100;
        deviceModelCell.Text = cert.DeviceModel;

        tableRow.Cells.Add(deviceModelCell);

        TableCell cartridgeCell = new TableCell();
        cartridgeCell.Width = 100;
        cartridgeCell.Text = cert.Cartridge;

        tableRow.Cells.Add(cartridgeCell);

        TableCell startDateCell = new TableCell();
        startDateCell.Width = 200;
        startDateCell.Text = cert.StartDate;

        tableRow.Cells.Add(startDateCell);


        TableCell expirationDateCell = new TableCell();
        expirationDateCell.Width = 200;
        expirationDateCell.Text = cert.ExpirationDate;

        tableRow.Cells.Add(expirationDateCell);


        TableCell statusCell = new TableCell();
        statusCell.Width = 100;
        // Status text may carry font tags from _GetCertificate, which render as markup because
        // TableCell.Text is not encoded.
        statusCell.CssClass = "bordernone";
        statusCell.Text = cert.Status;

        tableRow.Cells.Add(statusCell);



        table.Rows.Add(tableRow);
      }

      return table;
    }



    /// <summary>
    /// Builds six rows in display order: name, code, role, manager, home location and lockout. Only
    /// data values are HTML-encoded; the keys are localized labels.
    /// </summary>
    private List<KeyValueInfoDTO> _GetOperatorInfo(OperatorDO op)
    {
      List<KeyValueInfoDTO> operatorInfoDTOList = new List<KeyValueInfoDTO>();

      operatorInfoDTOList.Add(new KeyValueInfoDTO
      {
        Key = UILabelDef.Localize(UILabelDef.Operator) + " " + UILabelDef.Localize(UILabelDef.Name) + ": ",
        Value = HttpUtility.HtmlEncode(op.FirstName + " " + op.LastName)
      });

      operatorInfoDTOList.Add(new KeyValueInfoDTO
      {
        Key = string.Format("{0} {1}: ", UILabelDef.Localize(UILabelDef.Operator), UILabelDef.Localize(UILabelDef.ID)),
        Value = HttpUtility.HtmlEncode(op.Code)
      });

      RoleDO role = null;
      // Only the first role link is shown. An operator with several roles shows one of them, and
      // an operator with none gets a blank value.
      RoleByOperatorDO roleFromRoleByOperatorDO = op.RoleByOperators.FirstOrDefault();
      if (roleFromRoleByOperatorDO != null)
      {
        role = roleFromRoleByOperatorDO.Role;
      }
      operatorInfoDTOList.Add(new KeyValueInfoDTO
      {
        Key = UILabelDef.Localize(UILabelDef.Role),
        Value = role != null ? HttpUtility.HtmlEncode(role.Name) : " "
      });


      operatorInfoDTOList.Add(new KeyValueInfoDTO
      {
        Key = UILabelDef.Localize(UILabelDef.Manager),
        Value = op.Manager != null ? HttpUtility.HtmlEncode(op.Manager.FirstName + " " + op.Manager.LastName) : "N/A"
      });

      operatorInfoDTOList.Add(new KeyValueInfoDTO
      {
        Key = UILabelDef.Localize(UILabelDef.Home) + " " + UILabelDef.Localize(UILabelDef.HomeLocation) + ": ",
        Value = op.HomeLocation != null ? HttpUtility.HtmlEncode(op.HomeLocation.Name) : " "
      });

      // Shows No only when Lockout has a value and that value is false, so a null Lockout reads
      // Yes.
      operatorInfoDTOList.Add(new KeyValueInfoDTO
      {
        Key = UILabelDef.Localize(UILabelDef.Lockout) + ": ",
        Value = (op.Lockout.HasValue && (op.Lockout.Value == false)) ? UILabelDef.Localize(UILabelDef.No) : UILabelDef.Localize(UILabelDef.Yes)
      });


      return operatorInfoDTOList;
    }

    private List<CertificateDTO> _GetCertificateStates(OperatorDO op)
    {
      List<CertificateDTO> certificatesState = new List<CertificateDTO>();
      
      CertificateDTO certificateData;
      // Produces one DTO per certification, in the order op.Certifications enumerates them. An
      // operator with no certifications yields an empty list and a header-only table.
      foreach (CertificationDO certificate in op.Certifications)
      {
        certificateData = _GetCertificate(certificate);
        certificatesState.Add(certificateData);
      }

      return certificatesState;
    }

    private CertificateDTO _GetCertificate(CertificationDO certificate)
    {
      CertificateDTO rtValue = new CertificateDTO();
      rtValue.DeviceModel = HttpUtility.HtmlEncode(certificate.DeviceModel.Description);
      rtValue.Cartridge =  HttpUtility.HtmlEncode(certificate.CartridgeTypeNames);
     
      // Dates are built as month/day/year with no zero padding; for example, month 3 and day 5
      // give 3/5 followed by the year. StartDate.Value and ExpirationDate.Value throw
      // InvalidOperationException if either date is null.
      rtValue.StartDate = certificate.StartDate.Value.Month.ToString() + "/" + certificate.StartDate.Value.Day.ToString() + "/" + certificate.StartDate.Value.Year.ToString();
      rtValue.ExpirationDate = certificate.ExpirationDate.Value.Month.ToString() + "/" + certificate.ExpirationDate.Value.Day.ToString() + "/" + certificate.ExpirationDate.Value.Year.ToString();
      DateTime now = DateTime.Now;
      OperatorMgr mgr = new OperatorMgr();
      // Status uses GrantedExpirationDate, not the ExpirationDate shown in the grid. A date on or
      // after the due date reads Certified, otherwise a date on or after now reads Due in orange,
      // and anything earlier reads Expired in red.
      DateTime dueDate = mgr.GetDueDate(null);
      if (certificate.GrantedExpirationDate >= dueDate) rtValue.Status = UILabelDef.Localize(UILabelDef.Certified);
      else if (certificate.GrantedExpirationDate >= now) rtValue.Status = "<font color='orange'>" + UILabelDef.Localize(UILabelDef.Due) + "</font>";
      else rtValue.Status = "<font color='red'>" + UILabelDef.Localize(UILabelDef.Expired) + "</font>";
      return rtValue;
    }
  }
}
