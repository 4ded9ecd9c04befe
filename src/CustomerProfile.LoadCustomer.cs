/*
 * Loads a customer record into the profile form whenever the customer code text changes, then
 * fills the related views: visit bills, session bills, payment totals, opening balance, and the
 * group or category credit limits with per-POS status. Each query is keyed by the trimmed code
 * text, and most also by the shared firm and session fields. All queries use the one shared
 * connection con: data adapters open and close it themselves, while the reader checks and the
 * opening-balance procedure open it explicitly and close it again before the next adapter runs.
 * When no customer row matches, the form instead reloads its title list and default title and
 * calls GETCUSTRESET. The smaller handlers keep dependent controls consistent: marital status
 * enables the spouse fields, the YES and NO boxes exclude each other, and several controls refuse
 * keyboard editing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

namespace POS
{
    public partial class CustomerProfile : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Runs on every change to the code text, so each keystroke re-runs the whole load. A
        /// partial code that matches no customer takes the reset branch at the bottom, and a full
        /// match fills every section in order. Any SqlException or other exception stops the load
        /// where it happened, leaving the form partly filled, and the finally block closes the
        /// connection.
        /// </summary>
        private void cmbCustCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                #region SELECT Customer details and LOYALITY DETAILS
                // Both lists are unbound first so that a previous customer's rows are not left
                // showing while the new code is looked up.
                listCUSTOMER.DataSource = null;
                listLOYALITYCUSTOMER.DataSource = null;
              
                string sqlSELECT = "select Title,Cust_Name,Cust_Address,Cust_Locality,Cust_City,Cust_State,Cust_StateCode,Cust_Country,Cust_PinCode,Cust_Like,Cust_Image,Cust_Dislike,Cust_PhoneNo,Cust_MobileNo,Cust_Route,Cust_EmailId,Cust_Identifier,Cust_AADHAR,Cust_Gender,Marital_Status,Cust_SpouseName,Cust_CreditRating,Cust_Credit,Cust_RateCard,Vehical_Type,Vehical_No,Cust_Company,Cust_Designation,Cust_Profession,Cust_Education,LifeStyle,Personality,Cust_PANNo,Cust_Remark,Cust_DOB,Cust_SpouseDOB,Cust_MarriageDate,Member_Type,Member_Status,Point,Value,Cust_TINNO,Cust_LoyalityEffDate,Cust_InfoDate,Cust_GRT,Cust_CT,Cust_DOBTYPE,Cust_StateType,Cust_Status,Cust_Comment,DefCust,DueDays,Cust_SMS,Cust_PMBNo from APOS_Customer where Cust_Code=@Cust_Code";              
                
                // The adapter is kept in the class fields daCUSTDETAIL and dsCUSTDETAIL, so the
                // loaded row stays reachable after this handler returns. Fill opens and closes the
                // closed connection on its own.
                daCUSTDETAIL = new SqlDataAdapter(sqlSELECT, con);
                daCUSTDETAIL.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                dsCUSTDETAIL = new DataSet();
                daCUSTDETAIL.Fill(dsCUSTDETAIL, "APOS_Customer");                 
                // Only the first row is read below. A code with no match skips straight to the
                // else branch that resets the form.
                if (dsCUSTDETAIL.Tables["APOS_Customer"].Rows.Count > 0)
                {                    
                    #region SELECT Customer details
                    cmbTitle.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Title"].ToString();
                    txtCName.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Name"].ToString();
                    txtAddress.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Address"].ToString();
                    cmbLocality.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Locality"].ToString();
                    cmbCity.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_City"].ToString();
                    cmbState.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_State"].ToString();
                    txtSCode.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_StateCode"].ToString();
                    cmbCountry.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Country"].ToString();
                    txtPinCode.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_PinCode"].ToString();
                    txtPhoneNo.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_PhoneNo"].ToString();
                    txtMobileNo.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_MobileNo"].ToString();
                    txtROUTE.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Route"].ToString();
                    txtEmailId.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_EmailId"].ToString();
                    txtIdentifier.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Identifier"].ToString();
                    // Date pickers get the column's string form. An empty string from a null date,
                    // or a format the picker cannot parse, throws, and the general catch reports
                    // it.
                    dateDOB.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_DOB"].ToString();
                    dateSDOB.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_SpouseDOB"].ToString();
                    dateMARRIAGE.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_MarriageDate"].ToString();
                    dateCustInfo.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_InfoDate"].ToString();
                    dateMemShipExp.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_LoyalityEffDate"].ToString();
                    
                    //to select the image                    
                    picCUSTIMAGE.Image = null;
                    if (dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Image"] != System.DBNull.Value)
                    {
                        // The byte array is kept in the class field photo_aray. Tables[0] is the
                        // same APOS_Customer table, because it is the only table in this DataSet.
                        photo_aray = (byte[])(dsCUSTDETAIL.Tables[0].Rows[0]["Cust_Image"]);
                        // The MemoryStream is not disposed here because an Image created by
                        // FromStream needs its stream to stay open for as long as the image is
                        // used.
                        MemoryStream ms = new MemoryStream(photo_aray);
                        picCUSTIMAGE.Image = System.Drawing.Image.FromStream(ms);
                    }  
                    //for selection of male or female radio button                            
                    string gender = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Gender"].ToString();
                    // Only the exact codes "M" and "F" select a radio button. Any other value,
                    // including null, leaves both buttons as they were for the previous customer.
                    if (gender == "M")
                    {
                        rbtnMale.Checked = true;
                    }
                    if (gender == "F")
                    {
                        rbtnFemale.Checked = true;
                    }
                    txtSpouseName.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_SpouseName"].ToString();
                    cmbCCRating.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_CreditRating"].ToString();
                    txtCCredit.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Credit"].ToString();
                    cmbRCard.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_RateCard"].ToString();
                    rtxtCustLike.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Like"].ToString();
                    rtxtCustDislike.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Dislike"].ToString();
                    cmbVType.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Vehical_Type"].ToString();
                    txtVNo.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Vehical_No"].ToString();
                    txtCompany.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Company"].ToString();
                    txtDesignation.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Designation"].ToString();
                    txtProfession.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Profession"].ToString();
                    txtEducation.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Education"].ToString();
                    txtLifeStyle.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["LifeStyle"].ToString();
                    txtPersonality.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Personality"].ToString();
                    txtPANNO.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_PANNo"].ToString();
                    txtRemarks.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Remark"].ToString();
                    cmbMemType.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Member_Type"].ToString();
                    cmbMEMSTATUS.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Member_Status"].ToString();
                    txtValue.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Value"].ToString();
                    txtPoint.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Point"].ToString();
                    // Keeps the trimmed point value as loaded, before the user can edit txtPoint,
                    // so other code in the class can compare against it.
                    oldpoint = txtPoint.Text.Trim();
                    txtTIN.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_TINNO"].ToString();
                    txtAADHARNO.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_AADHAR"].ToString();
                    cmbGRT.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_GRT"].ToString();
                    cmbCT.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_CT"].ToString();
                    cmbMS.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Marital_Status"].ToString();

                    // Only the exact text "YES" checks checkYES; null or any other value checks
                    // checkNO. The CheckedChanged handlers then clear the opposite box and enable
                    // or disable dateDOB.
                    if (dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_DOBTYPE"].ToString().Equals("YES"))
                    {
                        checkYES.Checked = true;
                    }
                    else
                    {
                        checkNO.Checked = true;
                    }
                    cmbStateType.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_StateType"].ToString();
                    cmbCustStatus.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Status"].ToString(); 
                    rtxtComment.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_Comment"].ToString();
                    txtDueDays.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["DueDays"].ToString();
                    cmbDEFCUST.Text = dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["DefCust"].ToString();
                    // Convert.ToBoolean throws on a null column. The general catch would then show
                    // the error, and the opening balance and every later section would not load.
                    chkSMS.Checked = Convert.ToBoolean(dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_SMS"]);
                    chkPMNO.Checked = Convert.ToBoolean(dsCUSTDETAIL.Tables["APOS_Customer"].Rows[0]["Cust_PMBNo"]);
                    // OPNBALBIND opens the connection itself, so the connection must be closed at
                    // this point. It is closed here, because each adapter above closed it after
                    // Fill. OPNBALBIND catches its own errors, so this load continues even if the
                    // balance lookup fails.
                    OPNBALBIND();
                    #endregion

                    #region DIRECT BILL PAY (IF CUST CODE AVAILABLE)
                    // Unbound first, so a customer with no bills shows an empty grid rather than
                    // the previous customer's history.
                    dgvVISITDETAIL.DataSource = null;
                    
                    // Bills are ordered by date, then by the text before the first digit, then by
                    // the rest converted to a number. For example, B2 comes before B10, where a
                    // plain text sort would put B10 first. A bill number with no digit makes
                    // PATINDEX return 0 and LEFT fail, and trailing non-digits make CONVERT fail.
                    // Either error arrives as a SqlException.
                    string sqlSELECTINNER = "select Bill_No,Date,Amount,Bill_Status,Sett_Type,POS_Code,Session from APOS_BillPrint where Cust_Code=@Cust_Code and Firm=@Firm order by Date,LEFT(APOS_BillPrint.Bill_No,PATINDEX('%[0-9]%',APOS_BillPrint.Bill_No)-1), CONVERT(INT,SUBSTRING(APOS_BillPrint.Bill_No,PATINDEX('%[0-9]%',APOS_BillPrint.Bill_No),LEN(APOS_BillPrint.Bill_No)))"; 

                    da = new SqlDataAdapter(sqlSELECTINNER, con);
                    da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        // The grid's columns must already exist at positions 0 to 6. With
                        // AutoGenerateColumns off, only these mapped columns show, in the grid's
                        // own order: Date first, then Bill_No.
                        dgvVISITDETAIL.AutoGenerateColumns = false;
                        dgvVISITDETAIL.Columns[0].Name = "Date";
                        dgvVISITDETAIL.Columns[0].DataPropertyName = "Date";
                        dgvVISITDETAIL.Columns[1].Name = "Bill_No";
                        dgvVISITDETAIL.Columns[1].DataPropertyName = "Bill_No";
                        dgvVISITDETAIL.Columns[2].Name = "Amount";
                        dgvVISITDETAIL.Columns[2].DataPropertyName = "Amount";
                        dgvVISITDETAIL.Columns[3].Name = "Bill_Status";
                        dgvVISITDETAIL.Columns[3].DataPropertyName = "Bill_Status";
                        dgvVISITDETAIL.Columns[4].Name = "Sett_Type";
                        dgvVISITDETAIL.Columns[4].DataPropertyName = "Sett_Type";
                        dgvVISITDETAIL.Columns[5].Name = "POS_Code";
                        dgvVISITDETAIL.Columns[5].DataPropertyName = "POS_Code";
                        dgvVISITDETAIL.Columns[6].Name = "Session";
                        dgvVISITDETAIL.Columns[6].DataPropertyName = "Session";
                        dgvVISITDETAIL.DataSource = dt;
                    }

                    // Lists this customer's bill numbers from APOS_CustBill for the current
                    // session and firm. An empty result unbinds listBill instead of leaving stale
                    // entries.
                    string sqlSELECTCUSTBILL = "select Bill_No from APOS_CustBill where Cust_Code=@Cust_Code and Session=@Session and Firm=@Firm";

                    da = new SqlDataAdapter(sqlSELECTCUSTBILL, con);
                    da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    ds = new DataSet();
                    da.Fill(ds, "APOS_CustBill");
                    if (ds.Tables["APOS_CustBill"].Rows.Count > 0)
                    {
                        listBill.DataSource = ds.Tables["APOS_CustBill"];
                        listBill.ValueMember = "Bill_No";
                        listBill.DisplayMember = "Bill_No";
                    }
                    else
                    {
                        listBill.DataSource = null;
                    }

                    double amount = 0;
                    double amount1;
                    // Re-reads the credit amount for label40. Rows[0] is present because the
                    // customer row was found above.
                    string sqlSELECTCA = "select Cust_Credit from APOS_Customer where Cust_Code=@Cust_Code";
                    da = new SqlDataAdapter(sqlSELECTCA, con);
                    da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    ds = new DataSet();
                    da.Fill(ds, "APOS_Customer");
                    label40.Text = ds.Tables["APOS_Customer"].Rows[0]["Cust_Credit"].ToString();
                    amount1 = 0;               

                    // SUM over no rows gives NULL, and the outer ISNULL turns that into 0. So this
                    // query always returns exactly one row, and the Rows[0] reads below are safe
                    // even for a customer with no bills this session. Cancelled bills are
                    // excluded.
                    string sqlSELECTDASHBOARD = "select ISNULL(SUM(ISNULL(convert(DECIMAL(18, 2),Cash),0)),0) as TotalCash,ISNULL(SUM(ISNULL(convert(DECIMAL(18, 2),Credit_Card),0)),0) as TotalCreditCard,ISNULL(SUM(ISNULL(convert(DECIMAL(18, 2),Cust_Credit),0)),0) as TotalCustCredit,ISNULL(SUM(ISNULL(convert(DECIMAL(18, 2),Cheque),0)),0) as TotalCheque,ISNULL(SUM(ISNULL(convert(DECIMAL(18, 2),Transfer_Amt),0)),0) as TotalTransferAmt  from APOS_BillPrint where Cust_Code=@Cust_Code and Bill_Status<>'Cancelled' and Session=@Session and Firm=@Firm";
                    da = new SqlDataAdapter(sqlSELECTDASHBOARD, con);
                    da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dtBT = new DataTable();
                    da.Fill(dtBT);
                    strCASH = dtBT.Rows[0]["TotalCash"].ToString();
                    strCC = dtBT.Rows[0]["TotalCreditCard"].ToString();
                    strCUSTCRDIT = dtBT.Rows[0]["TotalCustCredit"].ToString();
                    strCHEQUE = dtBT.Rows[0]["TotalCheque"].ToString();
                    strTRANS = dtBT.Rows[0]["TotalTransferAmt"].ToString();
                    // Paid amount is cash plus card plus cheque plus transfer, and customer credit
                    // is kept apart. For example, 100.00 cash, 50.00 card, 0 cheque and 25.50
                    // transfer give 175.50 in label6, while 40.00 credit shows as 40.00 in
                    // label44.
                    amount = Convert.ToDouble(strCASH) + Convert.ToDouble(strCC) + Convert.ToDouble(strCHEQUE) + Convert.ToDouble(strTRANS);
                    amount1 = Convert.ToDouble(strCUSTCRDIT);
                    // SELECTDATE first holds the query text. It is then overwritten with the date
                    // of the latest non-cancelled bill when one exists, and otherwise keeps the
                    // query text.
                    string SELECTDATE = "select top(1) Date from APOS_BillPrint where Cust_Code=@Cust_Code and Bill_Status<>'Cancelled' and Session=@Session and Firm=@Firm order by Date desc";
                    da = new SqlDataAdapter(SELECTDATE, con);
                    da.SelectCommand.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@Session", session);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dslbdr = new DataSet();
                    da.Fill(dslbdr, "APOS_BillPrint");
                    if (dslbdr.Tables[0].Rows.Count > 0)
                    {
                        SELECTDATE = dslbdr.Tables["APOS_BillPrint"].Rows[0]["Date"].ToString();
                    }
                    label6.Text = amount.ToString("0.00");
                    label44.Text = amount1.ToString("0.00");
                    #endregion
                    
                    // These two labels start at zero for a found customer. The not-found branch
                    // blanks them to a space instead.
                    label45.Text = "0.00";
                    label48.Text = "0.00";
                   
                    // These helpers run with the connection closed and bind further details of the
                    // same customer code.
                    BINDCUSTOMERDISC();
                    MEMBERBIND();
                    rbtnCUSTM.Checked = true;
                    // Binds the firm's group codes only when the group option is still checked
                    // after rbtnCUSTM has been set.
                    if (rbtnGrp.Checked) //For Group
                    {
                        #region BIND GROUP TO DATAGRID
                        string sqlTOTAL = "select distinct GroupCode from APOS_Group_Master where Firm=@Firm";
                        da = new SqlDataAdapter(sqlTOTAL, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dataGridView5.AutoGenerateColumns = false;
                        dataGridView5.Columns[0].Name = "GroupCode";
                        dataGridView5.Columns[0].DataPropertyName = "GroupCode";
                        dataGridView5.DataSource = dt;
                        dataGridView5.ClearSelection();
                        #endregion
                    }

                    #region SHOW POS CREDIT DETAILS
                    // Opened explicitly because ExecuteReader needs an open connection. Closing it
                    // right after also closes the reader, which frees the connection for the
                    // adapters that follow.
                    con.Open();
                    bool yes = false;
                    string CheckTrnHistory = "select Customer_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code";
                    cmd = new SqlCommand(CheckTrnHistory, con);
                    cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                    SqlDataReader readerTrn;
                    readerTrn = cmd.ExecuteReader();
                    // This check is not filtered by firm, so credit rows under any firm count. The
                    // firm-specific check comes later, inside each branch.
                    yes = (readerTrn != null) && (readerTrn.HasRows);
                    con.Close();
                    if (yes)
                    {                    
                        #region SELECT TYPE
                        //IF CUSTOMER MEMBER IS GROUP THEN
                        string sqlSELECTCUSTCRTYPE = "select Type from APOS_Customer_Credit where Customer_Code=@Customer_Code";
                        da = new SqlDataAdapter(sqlSELECTCUSTCRTYPE, con);
                        da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                        ds = new DataSet();
                        // Fill leaves an already open connection open, so it is closed again
                        // straight after.
                        con.Open();
                        da.Fill(ds, "APOS_Customer_Credit");
                        con.Close();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = ds.Tables["APOS_Customer_Credit"].Rows[0];
                            credittype = dr["Type"].ToString();
                            // Only the first credit row's Type decides the mode. "Group" and any
                            // unrecognised value both select group mode, and only "Category"
                            // selects category mode.
                            if (credittype == "Group")
                            {
                                rbtnGrp.Checked = true;
                            }
                            else if (credittype == "Category")
                            {
                                rbtnCat.Checked = true;
                            }
                            else                        
                            {
                                rbtnGrp.Checked = true;
                            }
                            if (rbtnGrp.Checked)
                            {
                                #region BIND GROUP TO DATAGRID
                                // Unlike the group lists elsewhere in this method, this list is
                                // not filtered by firm. Column 0 is renamed "Code" and headed
                                // "Group".
                                string sqlTOTAL = "select distinct GroupCode from APOS_Group_Master";
                                da = new SqlDataAdapter(sqlTOTAL, con);
                                dt = new DataTable();
                                da.Fill(dt);
                                dataGridView5.AutoGenerateColumns = false;
                                dataGridView5.Columns[0].HeaderText = "Group";
                                dataGridView5.Columns[0].Name = "Code";
                                dataGridView5.Columns[0].DataPropertyName = "GroupCode";
                                dataGridView5.DataSource = dt;
                                dataGridView5.ClearSelection();
                                #endregion

                                #region CHECK CUSTOMER CODE IS AVAILABLE OR NOT
                                // Repeats the existence check with the firm filter, so that credit
                                // rows held under another firm show as blank limits here.
                                con.Open();
                                string CheckCode = "select Customer_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code and Firm=@Firm";
                                cmd = new SqlCommand(CheckCode, con);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                readerCredit = cmd.ExecuteReader();
                                yes = (readerCredit != null) && (readerCredit.HasRows);
                                con.Close();
                                #endregion
                                if (yes)
                                {
                                    #region BIND GROUP DETAIL IN DATAGRID
                                    // Looks up one credit limit per grid row, using the row's
                                    // formatted group code as the Description. Column 1 of the
                                    // grid receives the limit, or an empty string when none is
                                    // stored.
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        string sqlSREDITLIMIT = "select Credit_Limit,POS_Code from APOS_Customer_Credit where Description=@Description and Customer_Code=@Customer_Code and Type='Group' and Firm=@Firm";
                                        da = new SqlDataAdapter(sqlSREDITLIMIT, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Description", dataGridView5.Rows[i].Cells[0].FormattedValue.ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                        dsCUSTCR = new DataSet();
                                        da.Fill(dsCUSTCR, "APOS_Customer_Credit");
                                        if (dsCUSTCR.Tables["APOS_Customer_Credit"].Rows.Count > 0)
                                        {
                                            credit = dsCUSTCR.Tables["APOS_Customer_Credit"].Rows[0]["Credit_Limit"].ToString();
                                            dataGridView5.Rows[i].Cells[1].Value = credit;
                                        }
                                        else
                                        {
                                            dataGridView5.Rows[i].Cells[1].Value = "";
                                        }
                                        // The status query depends only on the POS code, not on
                                        // the grid row. Each pass over the groups therefore sets
                                        // the same check states, and the work repeats once per
                                        // group row.
                                        for (int j = 0; j < checkedListBox1.Items.Count; j++)
                                        {
                                            str = (string)checkedListBox1.Items[j];
                                            // This query filters by POS code, customer, type and
                                            // firm. Items with no matching row keep
                                            // their previous check state.
                                            string sqlSELAPOS = "select Status from APOS_Customer_Credit where POS_Code=@POS_Code and Customer_Code=@Customer_Code and Type='Group' and Firm=@Firm";
                                            da = new SqlDataAdapter(sqlSELAPOS, con);
                                            da.SelectCommand.Parameters.AddWithValue("@POS_Code", str);
                                            da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                            da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                            dsAPOS = new DataSet();
                                            da.Fill(dsAPOS, "APOS_Customer_Credit");
                                            if (dsAPOS.Tables["APOS_Customer_Credit"].Rows.Count > 0)
                                            {
                                                chkactive = dsAPOS.Tables["APOS_Customer_Credit"].Rows[0]["Status"].ToString();
                                                // A bit column reads back as the text "True" or
                                                // "False". Any value other than "True", including
                                                // null, unchecks the item.
                                                if (chkactive == "True")
                                                {
                                                    checkedListBox1.SetItemCheckState(j, CheckState.Checked);
                                                }
                                                else
                                                {
                                                    checkedListBox1.SetItemCheckState(j, CheckState.Unchecked);
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {                                
                                    // No credit rows for this firm: every limit is blanked and
                                    // every POS item unchecked, so nothing from the previous
                                    // customer remains.
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        dataGridView5.Rows[i].Cells[1].Value = "";
                                    }
                                    for (int j = 0; j < checkedListBox1.Items.Count; j++)
                                    {
                                        checkedListBox1.SetItemCheckState(j, CheckState.Unchecked);
                                    }
                                }
                            }
                            #region IF IT IS CATEGORY
                            // Category mode binds the firm's item categories into the same grid
                            // under the header "Category". Only credit limits are filled here; the
                            // POS check list is left untouched.
                            if (rbtnCat.Checked)
                            {
                                #region BIND CATEGORY TO DATAGRID
                                string sqlTOTAL = "select distinct Item_Description from APOS_Item_Category_Master where Firm=@Firm";
                                da = new SqlDataAdapter(sqlTOTAL, con);
                                da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                dt = new DataTable();
                                da.Fill(dt);
                                dataGridView5.AutoGenerateColumns = false;
                                dataGridView5.Columns[0].HeaderText = "Category";
                                dataGridView5.Columns[0].Name = "Code";
                                dataGridView5.Columns[0].DataPropertyName = "Item_Description";
                                dataGridView5.DataSource = dt;
                                dataGridView5.ClearSelection();
                                #endregion

                                #region CHECK CUSTOMER CODE IS AVAILABLE OR NOT
                                con.Open();
                                string CheckCode = "select Customer_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code and Firm=@Firm";
                                cmd = new SqlCommand(CheckCode, con);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                readerCredit = cmd.ExecuteReader();
                                yes = (readerCredit != null) && (readerCredit.HasRows);
                                con.Close();
                                #endregion                  

                                if (yes)
                                {
                                    #region BIND CATEGORY DETAIL IN DATAGRID
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {

                                        // Matches each category description against Description
                                        // with Type 'Category'. Categories without a stored limit
                                        // get an empty cell.
                                        string sqlSREDITLIMIT = "select Credit_Limit from APOS_Customer_Credit where Description=@Description and Customer_Code=@Customer_Code and Type='Category' and Firm=@Firm";
                                        da = new SqlDataAdapter(sqlSREDITLIMIT, con);
                                        da.SelectCommand.Parameters.AddWithValue("@Description", dataGridView5.Rows[i].Cells[0].FormattedValue.ToString());
                                        da.SelectCommand.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                                        dsCUSTCR = new DataSet();
                                        da.Fill(dsCUSTCR, "APOS_Customer_Credit");
                                        if (dsCUSTCR.Tables["APOS_Customer_Credit"].Rows.Count > 0)
                                        {
                                            credit = dsCUSTCR.Tables["APOS_Customer_Credit"].Rows[0]["Credit_Limit"].ToString();
                                            dataGridView5.Rows[i].Cells[1].Value = credit;
                                        }
                                        else
                                        {
                                            dataGridView5.Rows[i].Cells[1].Value = "";
                                        }                                    
                                    }
                                    #endregion
                                }
                                else
                                {                                
                                    for (int i = 0; i < dataGridView5.Rows.Count; i++)
                                    {
                                        dataGridView5.Rows[i].Cells[1].Value = "";
                                    }
                                }
                            }
                            #endregion
                        }
                        #endregion                    
                    }
                    else
                    {
                        #region CREDIT LIMIT GROUP WISE
                        // A customer with no credit rows at all defaults to group mode. The firm's
                        // group codes are bound with empty limit cells.
                        rbtnGrp.Checked = true;
                        string sqlTOTALCR = "select distinct GroupCode from APOS_Group_Master where Firm=@Firm";
                        da = new SqlDataAdapter(sqlTOTALCR, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        dataGridView5.AutoGenerateColumns = false;
                        dataGridView5.Columns[0].Name = "GroupCode";
                        dataGridView5.Columns[0].DataPropertyName = "GroupCode";
                        dataGridView5.DataSource = dt;
                        dataGridView5.ClearSelection();
                        #endregion
                    }
                    #endregion                
                }
                else
                {
                    // Reached when the code matches no customer. The title list and default title
                    // are reloaded so a new customer can be entered.
                    string sqlSELECTTitle = "select Title from APOS_Title";
                    da = new SqlDataAdapter(sqlSELECTTitle, con);
                    ds = new DataSet();
                    da.Fill(ds, "APOS_Title");
                    if (ds.Tables["APOS_Title"].Rows.Count > 0)
                    {
                        cmbTitle.DataSource = ds.Tables["APOS_Title"];
                        cmbTitle.ValueMember = "Title";
                        // SelectedIndex -1 clears the binding's automatic first selection, so the
                        // default title set below, or an empty box, is what shows.
                        cmbTitle.SelectedIndex = -1;
                    }

                    string sqlSELECTDefTitle = "select Default_Title from APOS_DefaultTitle";
                    da = new SqlDataAdapter(sqlSELECTDefTitle, con);
                    ds = new DataSet();
                    da.Fill(ds, "APOS_DefaultTitle");
                    if (ds.Tables["APOS_DefaultTitle"].Rows.Count > 0)
                    {
                        cmbTitle.Text = ds.Tables["APOS_DefaultTitle"].Rows[0]["Default_Title"].ToString();
                    }
                    // The labels are set to a single space rather than "0.00", which keeps an
                    // unknown code visually distinct from a customer with zero totals.
                    listBill.Text = "";
                    label6.Text = " ";
                    label44.Text = " ";
                    label45.Text = " ";
                    label48.Text = " ";                    
                    // GETCUSTRESET clears the rest of the form for entering a new customer.
                    GETCUSTRESET();
                }
                #endregion
            }
            catch (SqlException ex)
            {
                // Database errors and all other errors are reported under different captions. Both
                // stop the load without undoing the fields already filled.
                MessageBox.Show(ex.Message, "Error 4090", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error 4094", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Closing an already closed SqlConnection does nothing, so this is safe after any
                // of the paths above.
                con.Close();
            }
        }

        /// <summary>
        /// Fetches the customer's opening balance type and amount for the current session and firm
        /// from the OPNBALSEARCH stored procedure, through its output parameters. Errors are shown
        /// and swallowed here, so the caller always continues.
        /// </summary>
        private void OPNBALBIND()
        {
            try
            {
                cmd = new SqlCommand("OPNBALSEARCH", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Action", "1");
                cmd.Parameters.AddWithValue("@OpnType", "Customer");
                cmd.Parameters.AddWithValue("@OpnSCCode", cmbCustCode.Text.Trim());
                cmd.Parameters.AddWithValue("@OpnSession", session);
                cmd.Parameters.AddWithValue("@OpnFirm", firm);
                // Output parameters must be declared with their type and size before execution.
                // The amount uses precision 15 and scale 2, so values come back rounded to two
                // decimals.
                cmd.Parameters.Add("@GBalType", SqlDbType.VarChar, 10);
                cmd.Parameters.Add("@GBalAmt", SqlDbType.Decimal);
                cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 35);
                cmd.Parameters["@GBalType"].Direction = ParameterDirection.Output;
                cmd.Parameters["@GBalAmt"].Direction = ParameterDirection.Output;
                cmd.Parameters["@GBalAmt"].Precision = 15;
                cmd.Parameters["@GBalAmt"].Scale = 2;
                cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                // The connection must be closed on entry, or Open throws and the catch below
                // reports it. Output values become readable only after ExecuteNonQuery returns.
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                cmbOpnBalType.Text = (cmd.Parameters["@GBalType"].Value).ToString();
                // Convert.ToDecimal throws if the procedure leaves the amount null. The type text
                // is set just before that, so it may update while the amount box keeps its old
                // value.
                txtOpnBal.Text = (Convert.ToDecimal(cmd.Parameters["@GBalAmt"].Value).ToString("0.00"));
            }
            catch (SqlException ex)
            {
                // Any exception here is shown to the user without a caption and then absorbed, so
                // cmbCustCode_TextChanged carries on with the bill sections.
                MessageBox.Show(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive text "Married" enables the spouse name and the two spouse
        /// dates. Setting cmbMS.Text during a load fires this handler, so the fields follow each
        /// loaded customer.
        /// </summary>
        private void cmbMS_TextChanged(object sender, EventArgs e)
        {
            if (cmbMS.Text.Equals("Married"))
            {
                txtSpouseName.Enabled = true;
                dateSDOB.Enabled = true;
                dateMARRIAGE.Enabled = true;                
            }
            else
            {
                txtSpouseName.Enabled = false;
                dateSDOB.Enabled = false;
                dateMARRIAGE.Enabled = false;
            }
        }

        /// <summary>
        /// Discards every typed character, including Backspace, so the attached control's text
        /// cannot be typed in.
        /// </summary>
        private void cnbGRT_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Delete raises no KeyPress, so it is blocked here. Together with the KeyPress handler,
        /// this stops any keyboard editing of the text.
        /// </summary>
        private void cnbGRT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Back || e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                e.Handled = true;
            }
        }

       
        /// <summary>
        /// Same pair of keyboard blocks as above, applied to cmbCT: Backspace and Delete are
        /// stopped here, and typed characters in the KeyPress handler below.
        /// </summary>
        private void cmbCT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Back || e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private void cmbCT_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Checking YES enables the birth date picker and unchecks NO. Unchecking NO re-enters its
        /// handler, which acts only when checked, so the two handlers do not loop.
        /// </summary>
        private void checkYES_CheckedChanged(object sender, EventArgs e)
        {
            if (checkYES.Checked)
            {
                dateDOB.Enabled = true;
                checkNO.Checked = false;
            }
        }

        /// <summary>
        /// Checking NO disables the birth date picker and unchecks YES. Unchecking either box
        /// directly leaves the other unchecked and does not change the picker.
        /// </summary>
        private void checkNO_CheckedChanged(object sender, EventArgs e)
        {
            if (checkNO.Checked)
            {
                dateDOB.Enabled = false;
                checkYES.Checked = false;
            }
        }

        /// <summary>
        /// Blocks all typed characters for cmbPOS. Deletion is blocked in the KeyDown handler
        /// below.
        /// </summary>
        private void cmbPOS_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Stops Delete and Backspace on cmbPOS, which the KeyPress block alone does not cover for
        /// Delete.
        /// </summary>
        private void cmbPOS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete || e.KeyCode == System.Windows.Forms.Keys.Back)
            {
                e.Handled = true;
            }
        }


    }
}
