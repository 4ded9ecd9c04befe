/*
 * Validates the customer form and saves it to SQL Server, either updating the APOS_Customer row
 * for the code in cmbCustCode or inserting a new one, then writes the customer's discount and
 * credit rows and resets the form for the next entry. Checks on required and patterned fields run
 * first and return with a tooltip before any database work starts. The update path checks the card
 * number against other customers, rewrites the customer row, replaces the APOS_Customer_Disc rows
 * in one transaction and updates or inserts APOS_Customer_Credit rows. The insert path adds a
 * stored-procedure count check and uses plain inserts. Both paths share the form-level connection
 * con and the fields cmd, sql, reader and da, opening and closing con around most statements. Any
 * exception goes to one of two message-box handlers, and the finally block closes con.
 */
#region "USING"

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Data.OleDb;

#endregion

namespace POS
{
    public partial class CustomerProfile : Form
    {
        #region "FORM EVENT"
        /// <summary>
        /// The click first turns several controls into shared form fields (check, dobtype,
        /// custactdisc, custacttax, cardvalue, cardpoint) and builds the regex fields. The later
        /// SQL parameters read those fields rather than the controls, so each value is computed
        /// once and reused by both the update and insert paths.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any state other than male checked is stored as "F".
            check = rbtnMale.Checked == true ? "M" : "F";
            // These flags are stored as the text codes the columns hold: "YES"/"NO" and "Y"/"N".
            dobtype = checkYES.Checked == true ? "YES" : "NO";
            // custactdisc and custacttax are set once per click and written as Active and
            // TaxActive on every discount row of this save. The grid has no per-row columns for
            // these flags.
            custactdisc = chkACTIVEDISC.Checked == true ? "Y" : "N";
            // Like the discount flag, the tax flag comes only from the checkbox state at the
            // moment of the click, so it can only be "Y" or "N".
            custacttax = chkTAXACTIVE.Checked == true ? "Y" : "N";
            // A blank card value is stored as "0", so the Value column always gets a number-like
            // string.
            cardvalue = string.IsNullOrEmpty(txtValue.Text.Trim()) ? "0" : txtValue.Text.Trim();
            // A blank point entry is stored as "0".
            cardpoint = string.IsNullOrEmpty(txtPoint.Text.Trim()) ? "0" : txtPoint.Text.Trim();
            // The local part is 2 to 30 characters: a letter, up to 28 of word characters, dots or
            // hyphens, then a letter or digit. A one-character local part fails. After the @ the
            // domain needs at least two characters before its last dot, and the ending needs at
            // least two letters. So a two-letter local part, a two-character domain and a
            // two-letter ending, 8 characters in all, is the shortest text that passes.
            remail = new Regex(@"^[a-zA-Z][\w\.-]{0,28}[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");
            // The first two characters must be 01 to 37; 00 and 38 are rejected. Then come 5
            // letters, 4 digits, 1 letter, a character from 1-9 or a letter, a Z, and one letter
            // or digit, 15 characters in all. The trailing + lets that 13-character tail repeat,
            // so 28 characters can also match.
            rgstin = new Regex(@"^([0]{1}[1-9]{1}|[1-2]{1}[0-9]{1}|[3]{1}[0-7]{1})([a-zA-Z]{5}[0-9]{4}[a-zA-Z]{1}[1-9a-zA-Z]{1}[zZ]{1}[0-9a-zA-Z]{1})+$");
            // The mobile pattern takes its length from mobnolength. A value of 10 gives ^\d{10}$,
            // which accepts exactly ten digits and nothing else.
            rnumber = new Regex(@"^\d{" + mobnolength + "}$");
            // A pin code must be exactly six digits.
            pincode = new Regex(@"^\d{6}$");
            // Checks run in this order and stop at the first failure. The tooltip points at the
            // field and focus moves there, and nothing is written.
            if (string.IsNullOrEmpty(cmbCustCode.Text.Trim()))
            {
                // The title is set before Show so the balloon appears with it. Because every
                // validation return happens before the try block, a failed check never opens the
                // connection.
                tooltip.ToolTipTitle = "Empty";
                // Show is given the control, so the message appears next to the field at fault.
                tooltip.Show("Customer Code shouldn't empty", cmbCustCode);
                cmbCustCode.Focus();
                // Returning here skips every later check, so the user sees only one problem per
                // click.
                return;
            }
            // The name is only checked for being non-blank. Because of Trim, a name made only of
            // spaces counts as blank.
            if (string.IsNullOrEmpty(txtCName.Text.Trim()))
            {
                tooltip.ToolTipTitle = "Empty";
                tooltip.Show("Customer Name shouldn't empty", txtCName);
                txtCName.Focus();
                // No length or pattern rule applies to the name, and the trimmed text is what gets
                // saved.
                return;
            }
            // Pin code, mobile, email and GSTIN are optional. Each is checked against its pattern
            // only when it is non-empty.
            if (!string.IsNullOrEmpty(txtPinCode.Text.Trim()))
            {
                // The pattern is tested on the trimmed text, so " 123456 " passes and is saved as
                // "123456". Five or seven digits, or any space inside, fail the ^\d{6}$ match.
                if (!pincode.IsMatch(txtPinCode.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "Wrong Input";
                    tooltip.Show("Please Enter Correct PinCode", txtPinCode);
                    txtPinCode.Focus();
                    // Pin code comes before mobile and email, so a bad pin code is reported even
                    // if those fields are also wrong.
                    return;
                }
            }
            // phnoman is compared as the string "True", so only that exact text makes the mobile
            // number compulsory.
            if (phnoman == "True")
            {
                // The mandatory check runs before the format check, so an empty required number
                // gets the "shouldn't empty" message and not the digit-count message.
                if (string.IsNullOrEmpty(txtMobileNo.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "Empty";
                    tooltip.Show("Mobile No. shouldn't empty", txtMobileNo);
                    txtMobileNo.Focus();
                    // When phnoman is not "True", an empty mobile number passes both checks and is
                    // saved as an empty string.
                    return;
                }
            }
            // This format check runs whether or not the number is mandatory, so any entered number
            // must match the length rule.
            if (!string.IsNullOrEmpty(txtMobileNo.Text.Trim()))
            {
                // In .NET, \d matches any Unicode decimal digit, not only 0 to 9, because the
                // pattern is built without RegexOptions.ECMAScript. Digits from other scripts with
                // the right count therefore pass.
                if (!rnumber.IsMatch(txtMobileNo.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "Wrong Input";
                    // The message is built from the same mobnolength as the pattern, so the count
                    // it shows matches the count being enforced.
                    tooltip.Show("Enter " + mobnolength + " digit mobile no.", txtMobileNo);
                    txtMobileNo.Focus();
                    return;
                }
            }
            if (!string.IsNullOrEmpty(txtEmailId.Text.Trim()))
            {
                // The email check is reached only after the pin code and mobile checks have
                // passed.
                if (!remail.IsMatch(txtEmailId.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "Wrong Input";
                    tooltip.Show("Please Enter Correct Email Id", txtEmailId);
                    txtEmailId.Focus();
                    // Focus moves to the email box so the user can correct it directly.
                    return;
                }
            }
            if (!string.IsNullOrEmpty(txtTIN.Text.Trim()))
            {
                // A sample such as 01AAAAA0000A1Z0 passes: 01 for the prefix, five letters, four
                // digits, a letter, 1, Z, then 0. Lower-case letters are accepted as well. A 0 as
                // the thirteenth character fails, because that position only allows 1 to 9 or a
                // letter.
                if (!rgstin.IsMatch(txtTIN.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "Wrong Input";
                    tooltip.Show("Please Enter Correct GSTIN No.", txtTIN);
                    txtTIN.Focus();
                    // GSTIN is the last format check. After it only the member-card rule remains
                    // before database work starts.
                    return;
                }
            }
            // Only member status "Y" requires a card number. Any other status allows it to be
            // blank.
            if (cmbMEMSTATUS.Text.Trim().Equals("Y"))
            {
                // Equals here is ordinal and case-sensitive, so a status of "y" or " Y" that trims
                // to "Y" behaves differently: only the exact trimmed text "Y" requires a card.
                if (string.IsNullOrEmpty(txtIdentifier.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "Empty";
                    tooltip.Show("Member Card No. Shouldn't Empty", txtIdentifier);
                    txtIdentifier.Focus();
                    // A required card number is only checked for being present here. Whether it
                    // clashes with another customer is checked inside each save path.
                    return;
                }
            }
            // rbtnCUSTM selects the update path and rbtnCUSTN selects the insert path. If neither
            // is checked, the click saves nothing.
            try
            {
                // This path treats cmbCustCode as the code of an existing customer. Every
                // statement below filters or writes by that trimmed text.
                if (rbtnCUSTM.Checked == true)
                {
                    // Each statement in this handler, apart from the discount delete and inserts,
                    // opens and closes the shared connection around itself. The connection must be
                    // closed again before the next Open, which is why every block pairs Open with
                    // Close. The finally block closes it after any exception.
                    con.Open();
                    // A blank identifier skips the lookup and sets chk to false, so any number of
                    // customers may be saved with no card number.
                    if (string.IsNullOrEmpty(txtIdentifier.Text.Trim()))
                    {
                        chk = false;
                    }
                    else
                    {
                        // The customer's own code is excluded, so re-saving a customer who keeps
                        // the same card does not count as a clash. Only another customer holding
                        // this identifier blocks the save.
                        sql = "select Cust_Identifier from APOS_Customer where Cust_Identifier=@Cust_Identifier and Cust_Code<>@Cust_Code";
                        // cmd is a shared field and is replaced by a new SqlCommand for each
                        // statement, so no parameters carry over from one statement to the next.
                        cmd = new SqlCommand(sql, con);
                        cmd.Parameters.AddWithValue("@Cust_Identifier", txtIdentifier.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        reader = cmd.ExecuteReader();
                        // Only whether rows exist matters; the reader's values are never read.
                        chk = reader != null && reader.HasRows ? true : false;
                    }
                    // Closing here also ends the reader opened above. The connection then has to
                    // be reopened before the update can run.
                    con.Close();
                    // Returning inside the try still runs the finally block. Its Close on the
                    // already-closed connection does nothing.
                    if (chk == true)
                    {
                        // The message appears and the update is skipped, so nothing has been
                        // written for this click at this point.
                        MessageBox.Show("CARD ALREADY ASSIGNED TO ANOTHER USER");
                        txtIdentifier.Focus();
                        return;
                    }
                    // When ucpnt is "N" the update leaves Value, Point and PreviousPoint
                    // untouched. Any other value writes the entered card value and points, and
                    // stores oldpoint as PreviousPoint.
                    if (ucpnt == "N")
                    {
                        // This statement covers every column the other branch writes except Value,
                        // Point and PreviousPoint. Neither update statement sets credit rating,
                        // rate card or POS code, so those keep the values set when the customer
                        // was created.
                        sql = "update APOS_Customer set Title=@Title,Cust_Name=@Cust_Name,Cust_Source=@Cust_Source,Cust_Address=@Cust_Address,Cust_Locality=@Cust_Locality,Cust_City=@Cust_City,Cust_State=@Cust_State, Cust_StateCode=@Cust_StateCode ,Cust_Country=@Cust_Country,Cust_PhoneNo=@Cust_PhoneNo,Cust_MobileNo=@Cust_MobileNo,Cust_Route=@Cust_Route,Cust_EmailId=@Cust_EmailId,Cust_Identifier=@Cust_Identifier,Cust_DOB=@Cust_DOB,Cust_TINNO=@Cust_TINNO,Cust_Gender=@Cust_Gender,Marital_Status=@Marital_Status,Cust_SpouseName=@Cust_SpouseName,Cust_SpouseDOB=@Cust_SpouseDOB,Cust_MarriageDate=@Cust_MarriageDate,Cust_InfoDate=@Cust_InfoDate,Cust_LoyalityEffDate=@Cust_LoyalityEffDate,Cust_Image=@Cust_Image,Cust_Credit=@Cust_Credit,Cust_Like=@Cust_Like,Cust_Dislike=@Cust_Dislike,Vehical_Type=@Vehical_Type,Vehical_No=@Vehical_No,Cust_Company=@Cust_Company,Cust_Designation=@Cust_Designation,Cust_Profession=@Cust_Profession,Cust_Education=@Cust_Education,FamilyMember=@FamilyMember,LifeStyle=@LifeStyle,Personality=@Personality,Cust_PANNo=@Cust_PANNo,Cust_Remark=@Cust_Remark,Cust_Comment=@Cust_Comment,Loyality_Code=@Loyality_Code,Member_Type=@Member_Type,Cust_PinCode=@Cust_PinCode,Member_Status=@Member_Status,Cust_GRT=@Cust_GRT,Cust_CT=@Cust_CT,Cust_DOBTYPE=@Cust_DOBTYPE,Cust_StateType=@Cust_StateType,Cust_AADHAR=@Cust_AADHAR,DefCust=@DefCust,DueDays=@DueDays,Cust_SMS=@Cust_SMS,Cust_PMBNo=@Cust_PMBNo,Cust_Status=@Cust_Status,CMID=@CMID where Cust_Code=@Cust_Code";

                        // The command is built on con while it is closed, and con is opened only
                        // just before execution.
                        cmd = new SqlCommand(sql, con);

                        // SqlClient binds parameters by name, so the order of these AddWithValue
                        // calls does not have to match the order in the SQL. For example,
                        // @Cust_Route is added after @Member_Status.
                        cmd.Parameters.AddWithValue("@Title", cmbTitle.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Name", txtCName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Source", cmbCustSource.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Address", txtAddress.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Locality", cmbLocality.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_City", cmbCity.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_State", cmbState.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_StateCode", txtSCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Country", cmbCountry.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PhoneNo", txtPhoneNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_MobileNo", txtMobileNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_EmailId", txtEmailId.Text.Trim());
                        // The identifier is written trimmed, which is the same text the duplicate
                        // lookup above used.
                        cmd.Parameters.AddWithValue("@Cust_Identifier", txtIdentifier.Text.Trim());
                        // All date pickers are parsed with the current culture before anything is
                        // written. A bad value stops this branch in the exception handler.
                        cmd.Parameters.AddWithValue("@Cust_DOB", Convert.ToDateTime(dateDOB.Text));
                        // The TIN is saved as the trimmed text that passed the GSTIN pattern, or
                        // as an empty string.
                        cmd.Parameters.AddWithValue("@Cust_TINNO", txtTIN.Text.Trim());
                        // check is the gender code worked out at the top of the handler.
                        cmd.Parameters.AddWithValue("@Cust_Gender", check);
                        cmd.Parameters.AddWithValue("@Marital_Status", cmbMS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_SpouseName", txtSpouseName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_SpouseDOB", Convert.ToDateTime(dateSDOB.Text));
                        cmd.Parameters.AddWithValue("@Cust_MarriageDate", Convert.ToDateTime(dateMARRIAGE.Text));
                        cmd.Parameters.AddWithValue("@Cust_InfoDate", Convert.ToDateTime(dateCustInfo.Text));
                        cmd.Parameters.AddWithValue("@Cust_LoyalityEffDate", Convert.ToDateTime(dateMemShipExp.Text));
                        // AddWithValue infers the parameter type from the .NET value, so trimmed
                        // text goes as nvarchar. Any conversion the column needs happens on the
                        // server, and if it fails it surfaces as a SqlException under the first
                        // handler.
                        cmd.Parameters.AddWithValue("@Cust_Credit", txtCCredit.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Like", rtxtCustLike.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Dislike", rtxtCustDislike.Text.Trim());
                        cmd.Parameters.AddWithValue("@Vehical_Type", cmbVType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Vehical_No", txtVNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Company", txtCompany.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Designation", txtDesignation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Profession", txtProfession.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Education", txtEducation.Text.Trim());
                        cmd.Parameters.AddWithValue("@FamilyMember", NDTFMembers.Value);
                        cmd.Parameters.AddWithValue("@LifeStyle", txtLifeStyle.Text.Trim());
                        cmd.Parameters.AddWithValue("@Personality", txtPersonality.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PANNo", txtPANNO.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Remark", txtRemarks.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Comment", rtxtComment.Text.Trim());
                        cmd.Parameters.AddWithValue("@Loyality_Code", cmbCategory.Text.Trim());
                        cmd.Parameters.AddWithValue("@Member_Type", cmbMemType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PinCode", txtPinCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Member_Status", cmbMEMSTATUS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Route", txtROUTE.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_GRT", cmbGRT.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_CT", cmbCT.Text.Trim());
                        // dobtype holds "YES" or "NO" from checkYES.
                        cmd.Parameters.AddWithValue("@Cust_DOBTYPE", dobtype);
                        cmd.Parameters.AddWithValue("@Cust_AADHAR", txtAADHARNO.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_StateType", cmbStateType.Text.Trim());
                        // The default-customer value is the combo box text as it stands, trimmed,
                        // not a separate flag.
                        cmd.Parameters.AddWithValue("@DefCust", cmbDEFCUST.Text.Trim());
                        // A blank or non-numeric due-days entry throws before this update runs.
                        // The general handler shows the message, and no customer row is changed.
                        cmd.Parameters.AddWithValue("@DueDays", Convert.ToInt32(txtDueDays.Text.Trim()));
                        // Checkbox states are passed as bool, which AddWithValue sends as a bit
                        // value.
                        cmd.Parameters.AddWithValue("@Cust_SMS", chkSMS.Checked);
                        cmd.Parameters.AddWithValue("@Cust_PMBNo", chkPMNO.Checked);
                        cmd.Parameters.AddWithValue("@Cust_Status", cmbCustStatus.Text.Trim());
                        // suid is written as CMID on both updates and on the insert.
                        cmd.Parameters.AddWithValue("@CMID", suid);

                        // Cust_Code is the only WHERE condition. If no row has this code,
                        // ExecuteNonQuery changes zero rows without an error, and the later steps
                        // still run.
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        // conv_photo runs on the fully built command but before it executes. The
                        // statement sets Cust_Image, so keep this call between building cmd and
                        // ExecuteNonQuery.
                        conv_photo();
                        // This Open pairs with the Close after the duplicate lookup. con must be
                        // closed before this point or the Open would throw.
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                    }
                    else
                    {
                        // This statement is the full set from the other branch plus Value, Point
                        // and PreviousPoint.
                        sql = "update APOS_Customer set Title=@Title,Cust_Name=@Cust_Name,Cust_Source=@Cust_Source,Cust_Address=@Cust_Address,Cust_Locality=@Cust_Locality,Cust_City=@Cust_City,Cust_State=@Cust_State, Cust_StateCode=@Cust_StateCode ,Cust_Country=@Cust_Country,Cust_PhoneNo=@Cust_PhoneNo,Cust_MobileNo=@Cust_MobileNo,Cust_Route=@Cust_Route,Cust_EmailId=@Cust_EmailId,Cust_Identifier=@Cust_Identifier,Cust_DOB=@Cust_DOB,Cust_TINNO=@Cust_TINNO,Cust_Gender=@Cust_Gender,Marital_Status=@Marital_Status,Cust_SpouseName=@Cust_SpouseName,Cust_SpouseDOB=@Cust_SpouseDOB,Cust_MarriageDate=@Cust_MarriageDate,Cust_InfoDate=@Cust_InfoDate,Cust_LoyalityEffDate=@Cust_LoyalityEffDate,Cust_Image=@Cust_Image,Cust_Credit=@Cust_Credit,Cust_Like=@Cust_Like,Cust_Dislike=@Cust_Dislike,Vehical_Type=@Vehical_Type,Vehical_No=@Vehical_No,Cust_Company=@Cust_Company,Cust_Designation=@Cust_Designation,Cust_Profession=@Cust_Profession,Cust_Education=@Cust_Education,FamilyMember=@FamilyMember,LifeStyle=@LifeStyle,Personality=@Personality,Cust_PANNo=@Cust_PANNo,Cust_Remark=@Cust_Remark,Cust_Comment=@Cust_Comment,Loyality_Code=@Loyality_Code,Member_Type=@Member_Type,Cust_PinCode=@Cust_PinCode,Member_Status=@Member_Status,Cust_GRT=@Cust_GRT,Cust_CT=@Cust_CT,Cust_DOBTYPE=@Cust_DOBTYPE,Cust_StateType=@Cust_StateType,Cust_AADHAR=@Cust_AADHAR,Value=@Value,Point=@Point,PreviousPoint=@PreviousPoint,DefCust=@DefCust,DueDays=@DueDays,Cust_SMS=@Cust_SMS,Cust_PMBNo=@Cust_PMBNo,Cust_Status=@Cust_Status,CMID=@CMID where Cust_Code=@Cust_Code";

                        cmd = new SqlCommand(sql, con);

                        cmd.Parameters.AddWithValue("@Title", cmbTitle.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Name", txtCName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Source", cmbCustSource.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Address", txtAddress.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Locality", cmbLocality.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_City", cmbCity.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_State", cmbState.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_StateCode", txtSCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Country", cmbCountry.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PhoneNo", txtPhoneNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_MobileNo", txtMobileNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_EmailId", txtEmailId.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Identifier", txtIdentifier.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_DOB", Convert.ToDateTime(dateDOB.Text));
                        cmd.Parameters.AddWithValue("@Cust_TINNO", txtTIN.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Gender", check);
                        cmd.Parameters.AddWithValue("@Marital_Status", cmbMS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_SpouseName", txtSpouseName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_SpouseDOB", Convert.ToDateTime(dateSDOB.Text));
                        cmd.Parameters.AddWithValue("@Cust_MarriageDate", Convert.ToDateTime(dateMARRIAGE.Text));
                        cmd.Parameters.AddWithValue("@Cust_InfoDate", Convert.ToDateTime(dateCustInfo.Text));
                        cmd.Parameters.AddWithValue("@Cust_LoyalityEffDate", Convert.ToDateTime(dateMemShipExp.Text));
                        cmd.Parameters.AddWithValue("@Cust_Credit", txtCCredit.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Like", rtxtCustLike.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Dislike", rtxtCustDislike.Text.Trim());
                        cmd.Parameters.AddWithValue("@Vehical_Type", cmbVType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Vehical_No", txtVNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Company", txtCompany.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Designation", txtDesignation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Profession", txtProfession.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Education", txtEducation.Text.Trim());
                        cmd.Parameters.AddWithValue("@FamilyMember", NDTFMembers.Value);
                        cmd.Parameters.AddWithValue("@LifeStyle", txtLifeStyle.Text.Trim());
                        cmd.Parameters.AddWithValue("@Personality", txtPersonality.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PANNo", txtPANNO.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Remark", txtRemarks.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Comment", rtxtComment.Text.Trim());
                        cmd.Parameters.AddWithValue("@Loyality_Code", cmbCategory.Text.Trim());
                        cmd.Parameters.AddWithValue("@Member_Type", cmbMemType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PinCode", txtPinCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Member_Status", cmbMEMSTATUS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Route", txtROUTE.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_GRT", cmbGRT.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_CT", cmbCT.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_DOBTYPE", dobtype);
                        cmd.Parameters.AddWithValue("@Cust_AADHAR", txtAADHARNO.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_StateType", cmbStateType.Text.Trim());
                        // cardvalue and cardpoint are the trimmed entries, or "0" when blank,
                        // worked out at the top of the handler.
                        cmd.Parameters.AddWithValue("@Value", cardvalue);
                        cmd.Parameters.AddWithValue("@Point", cardpoint);
                        // oldpoint is written as PreviousPoint while the new points go to Point,
                        // so the row keeps both numbers.
                        cmd.Parameters.AddWithValue("@PreviousPoint", oldpoint);
                        cmd.Parameters.AddWithValue("@DefCust", cmbDEFCUST.Text.Trim());
                        // A blank or non-numeric due-days entry throws here, before the update
                        // runs.
                        cmd.Parameters.AddWithValue("@DueDays", Convert.ToInt32(txtDueDays.Text.Trim()));
                        cmd.Parameters.AddWithValue("@Cust_SMS", chkSMS.Checked);
                        cmd.Parameters.AddWithValue("@Cust_PMBNo", chkPMNO.Checked);
                        cmd.Parameters.AddWithValue("@Cust_Status", cmbCustStatus.Text.Trim());
                        cmd.Parameters.AddWithValue("@CMID", suid);

                        // The WHERE value is the same trimmed code used in the duplicate lookup,
                        // so the exclusion there and this update refer to the same customer.
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        // Same ordering as the other branch: conv_photo runs after the parameters
                        // are added and before the command executes.
                        conv_photo();
                        con.Open();
                        cmd.ExecuteNonQuery();
                        // After this Close the customer row is committed on its own, outside the
                        // discount transaction that follows.
                        con.Close();
                    }
                    // The opening balance is set only after the customer row has been written.
                    SETOPNBAL();
                    // Discounts are replaced as a whole for this customer and firm: old rows are
                    // deleted and one row is re-inserted per grid row. An empty grid leaves the
                    // customer with no discount rows. These statements share one transaction, so a
                    // failure partway through undoes the delete and any earlier inserts.
                    sql = "delete from APOS_Customer_Disc where Customer_Code=@Customer_Code and Firm=@Firm";
                    // The delete command is built before the connection opens and only joins the
                    // transaction once disctran exists.
                    cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("Customer_Code", cmbCustCode.Text.Trim());
                    // firm limits the delete to this firm's discount rows, so other firms' rows
                    // for the same customer code stay.
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    con.Open();
                    // BeginTransaction needs an open connection, so it comes right after Open.
                    SqlTransaction disctran = con.BeginTransaction();
                    // SqlClient throws if a command runs on a connection with a pending local
                    // transaction without having that transaction set, so this assignment is
                    // required before ExecuteNonQuery.
                    cmd.Transaction = disctran;
                    cmd.ExecuteNonQuery();
                    // Each grid row produces exactly one insert inside disctran, in grid order.
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        // The pickers do not change while the loop runs, so date1 and date2 get
                        // the same values on every row.
                        String date1;
                        {
                            // Empty picker text falls back to date, so every discount row gets a
                            // start date.
                            if (dateTimePicker6.Text == "")
                            {
                                date1 = date;
                            }
                            else
                            {
                                // The picker's display text is kept as a string here and only
                                // parsed into a date when the parameter is added.
                                date1 = dateTimePicker6.Text;
                            }
                        }
                        String date2;
                        {
                            // Empty picker text falls back to date, so every discount row gets an
                            // end date.
                            if (dateTimePicker7.Text == "")
                            {
                                date2 = date;
                            }
                            else
                            {
                                // As with date1, the picker text is parsed later, so a format the
                                // current culture cannot read only fails at the insert.
                                date2 = dateTimePicker7.Text;
                            }
                        }
                        // SAVE DISCOUNT PERMISSION
                        if (dataGridView2[0, i].Value != null && dataGridView2[0, i].Value.ToString() != string.Empty)
                        {
                            // Column 0's raw value is written as the discount text, and a blank
                            // cell becomes "0".
                            disc = dataGridView2.Rows[i].Cells[0].Value.ToString();
                        }
                        else
                        {
                            disc = "0";
                        }
                        // A blank tax-code cell is stored as "NT".
                        if (dataGridView2[1, i].Value != null && dataGridView2[1, i].Value.ToString() != string.Empty)
                        {
                            // Column 1's raw value becomes the tax code when present.
                            gtaxcode = dataGridView2.Rows[i].Cells[1].Value.ToString();
                        }
                        else
                        {
                            gtaxcode = "NT";
                        }
                        sql = "insert into APOS_Customer_Disc(Customer_Code,Group_Code,Discount,Discount_Valid,Valid_To,Active,TaxActive,TaxCode,Firm)" +
                                "values(@Customer_Code,@Group_Code,@Discount,@Discount_Valid,@Valid_To,@Active,@TaxActive,@TaxCode,@Firm)";
                        // Passing disctran to the constructor enlists each insert in the same
                        // transaction as the delete.
                        cmd = new SqlCommand(sql, con, disctran);
                        // The customer code comes from the combo box on every iteration, so all
                        // rows go to the same customer.
                        cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                        // Column 2 is bound to GroupCode, so its formatted text is the group code
                        // itself.
                        cmd.Parameters.AddWithValue("@Group_Code", dataGridView2.Rows[i].Cells[2].FormattedValue.ToString());
                        cmd.Parameters.AddWithValue("@Discount", disc);
                        // Convert.ToDateTime parses with the current culture. Unparsable text
                        // throws FormatException, which the general handler reports, and closing
                        // the connection rolls back the delete and earlier rows.
                        cmd.Parameters.AddWithValue("@Discount_Valid", Convert.ToDateTime(date1));
                        // Valid_To is parsed the same way as Discount_Valid, so either picker's
                        // text can stop the whole batch.
                        cmd.Parameters.AddWithValue("@Valid_To", Convert.ToDateTime(date2));
                        cmd.Parameters.AddWithValue("@Active", custactdisc);
                        cmd.Parameters.AddWithValue("@TaxActive", custacttax);
                        cmd.Parameters.AddWithValue("@TaxCode", gtaxcode);
                        cmd.Parameters.AddWithValue("@Firm", firm);
                        // The rows are not visible as committed until the Commit below, so the
                        // delete and the inserts succeed or fail together.
                        cmd.ExecuteNonQuery();
                    }
                    // Commit comes only after the last grid row, so a grid of 5 rows commits 1
                    // delete and 5 inserts at once.
                    disctran.Commit();
                    // Closing here hands the connection back closed for the credit loop, which
                    // opens it per statement.
                    con.Close();
                    //CREDIT
                    for (int i = 0; i < checkedListBox1.Items.Count; i++)
                    {
                        // Every list item is processed, checked or not. A checked item writes
                        // Status true and an unchecked one writes false, so unchecking a till
                        // updates its rows instead of removing them.
                        if (checkedListBox1.GetItemChecked(i) == true)
                        {
                            checkpos = true;
                            // The explicit cast throws InvalidCastException if an item is not a
                            // string, and that is reported by the general handler.
                            str = (string)checkedListBox1.Items[i];
                        }
                        else
                        {
                            checkpos = false;
                            str = (string)checkedListBox1.Items[i];
                        }
                        // The work is tills times rows. With 3 tills and 4 credit rows this runs
                        // 12 lookups, each followed by one update or one insert.
                        for (int j = 0; j < dataGridView5.Rows.Count; j++)
                        {
                            // A blank credit cell is stored as "0".
                            if (dataGridView5[1, j].Value != null && dataGridView5[1, j].Value.ToString() != string.Empty)
                            {
                                // Column 1 holds the credit limit text, written as given, with "0"
                                // for a blank cell.
                                credit = dataGridView5.Rows[j].Cells[1].Value.ToString();
                            }
                            else
                            {
                                credit = "0";
                            }
                            // If neither radio is checked, type keeps whatever value it held
                            // before, possibly from an earlier save.
                            if (rbtnGrp.Checked == true)
                            {
                                // Category is tested after Group, so if both radios were checked,
                                // Category would win.
                                type = "Group";
                            }
                            if (rbtnCat.Checked == true)
                            {
                                type = "Category";
                            }
                            #region "CREDIT"
                            // The connection is opened for each lookup and closed again before the
                            // write, keeping the one-Open-one-Close rule.
                            con.Open();
                            sql = "select Customer_Code,Description,Type,POS_Code from APOS_Customer_Credit where Customer_Code=@Customer_Code and Description=@Description and Type=@Type and POS_Code=@POS_Code and Firm=@Firm";
                            cmd = new SqlCommand(sql, con);
                            cmd.Parameters.AddWithValue("@POS_Code", str);
                            cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                            // FormattedValue is the text the grid displays for column 0, and that
                            // text is the Description key.
                            cmd.Parameters.AddWithValue("@Description", dataGridView5.Rows[j].Cells[0].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Type", type);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            // cr is a shared field like reader. Only its HasRows is used.
                            cr = cmd.ExecuteReader();
                            // An existing row for this customer, description, type, till and firm is
                            // updated in place. Otherwise a new row is inserted. This keeps at
                            // most one row per key from this path.
                            Boolean cdcheck = cr != null && cr.HasRows ? true : false;
                            // Closing here also ends cr, which must happen before the connection
                            // is reopened for the write.
                            con.Close();
                            if (cdcheck == true)
                            {
                                #region "Update"
                                // Only Credit_Limit and Status change. The key columns in the
                                // WHERE stay as they are.
                                sql = "update APOS_Customer_Credit set Credit_Limit=@Credit_Limit , Status=@Status where Customer_Code=@Customer_Code and Description=@Description and Type=@Type and POS_Code=@POS_Code and Firm=@Firm";
                                cmd = new SqlCommand(sql, con);
                                cmd.Parameters.AddWithValue("@POS_Code", str);
                                cmd.Parameters.AddWithValue("@Credit_Limit", credit);
                                cmd.Parameters.AddWithValue("@Status", checkpos);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Description", dataGridView5.Rows[j].Cells[0].FormattedValue.ToString());
                                cmd.Parameters.AddWithValue("@Type", type);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                // Each update is committed on its own, so a failure on a later row
                                // leaves earlier credit rows already written.
                                con.Close();
                                #endregion
                            }
                            else
                            {
                                #region "Insert"
                                // The insert writes the same key values the lookup searched on, so
                                // a second save of the same data takes the update path.
                                sql = "insert into APOS_Customer_Credit(Customer_Code,Type,Description,Credit_Limit,Status,POS_Code,Firm)" +
                                    "values(@Customer_Code,@Type,@Description,@Credit_Limit,@Status,@POS_Code,@Firm)";
                                cmd = new SqlCommand(sql, con);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Type", type);
                                cmd.Parameters.AddWithValue("@Description", dataGridView5.Rows[j].Cells[0].FormattedValue.ToString());
                                cmd.Parameters.AddWithValue("@Credit_Limit", credit);
                                cmd.Parameters.AddWithValue("@Status", checkpos);
                                cmd.Parameters.AddWithValue("@POS_Code", str);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                // As with the update, each inserted row is committed immediately.
                                con.Close();
                                #endregion
                            }
                            #endregion
                        }
                    }
                    // After saving, the form is reset and the discount grid is rebound to the
                    // firm's distinct group codes. This prepares it for the next customer.
                    MessageBox.Show("Customer Record Updated Successfully");
                    // MessageBox.Show is modal, so the reset runs only after the user dismisses
                    // the success message.
                    GETCUSTRESET();
                    // The grid's data source is replaced with distinct group codes for the firm,
                    // so any discount values typed in it are dropped.
                    sql = "select distinct GroupCode from APOS_Group_Master where Firm=@Firm";
                    // SqlDataAdapter.Fill opens a closed connection itself and closes it again, so
                    // no explicit Open is needed here.
                    da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                    dt = new DataTable();
                    // A fresh DataTable is created each time, so rows from an earlier save do not
                    // stay behind.
                    da.Fill(dt);
                    // Column 2 must keep the name and binding GroupCode, because the save loop
                    // reads group codes from this column.
                    dataGridView2.Columns[2].Name = "GroupCode";
                    dataGridView2.Columns[2].DataPropertyName = "GroupCode";
                    dataGridView2.DataSource = dt;
                    // The start-date picker goes back to date. dateTimePicker7 is not reset here.
                    dateTimePicker6.Text = date;
                    // GETCUSTSERIES runs last, after the reset and the grid rebind.
                    GETCUSTSERIES();
                    // This return keeps the new-customer branch below from being evaluated after
                    // an update.
                    cmbCustCode.Focus(); return;
                }
                // This branch is reached only when the update branch did not run, because that
                // branch ends in return.
                if (rbtnCUSTN.Checked == true)
                {
                    con.Open();
                    // As in the update path, a blank card number skips the duplicate lookup.
                    if (string.IsNullOrEmpty(txtIdentifier.Text.Trim()))
                    {
                        chk = false;
                    }
                    else
                    {
                        // A new customer has no row yet, so any existing row with this identifier
                        // blocks the save.
                        sql = "select Cust_Identifier from APOS_Customer where Cust_Identifier=@Cust_Identifier";
                        // Unlike the update lookup, this one has no Cust_Code condition, since the
                        // new customer has no row to exclude.
                        cmd = new SqlCommand(sql, con);
                        cmd.Parameters.AddWithValue("@Cust_Identifier", txtIdentifier.Text.Trim());
                        reader = cmd.ExecuteReader();
                        chk = reader != null && reader.HasRows ? true : false;
                    }
                    // The connection is closed before the stored-procedure call reopens it.
                    con.Close();
                    if (chk == true)
                    {
                        // The wording differs from the update path's message, but the effect is
                        // the same: no write, and focus returns to the card field.
                        MessageBox.Show("CARD NO. ALREADY ASSIGNED TO ANOTHER CUSTOMER");
                        txtIdentifier.Focus();
                        return;
                    }
                    // The licensed-count check runs before anything is written for a new customer.
                    // The output parameter holds at most 45 characters, and only the exact text
                    // "Allow" lets the insert go ahead. Any other reply shows the limit message.
                    cmd = new SqlCommand("SP_CHECKDBCONFIG", con);
                    // The command text is the procedure name, so CommandType must be
                    // StoredProcedure for SqlClient to call it with these parameters.
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Action", "Customer");
                    // tn, session and firm are passed in as they stand, and tn is also the number
                    // shown in the refusal message.
                    cmd.Parameters.AddWithValue("@TN", tn);
                    cmd.Parameters.AddWithValue("@Session", session);
                    cmd.Parameters.AddWithValue("@Firm", firm);
                    cmd.Parameters.Add("@TEXTRETURN", SqlDbType.VarChar, 45);
                    cmd.Parameters["@TEXTRETURN"].Direction = ParameterDirection.Output;
                    // Output parameter values are filled in once ExecuteNonQuery returns, so
                    // reading @TEXTRETURN after Close still works.
                    con.Open(); cmd.ExecuteNonQuery(); con.Close();
                    // If the procedure leaves the output unset, its Value is DBNull, whose
                    // ToString is an empty string, so the refusal branch runs.
                    if (cmd.Parameters["@TEXTRETURN"].Value.ToString().Equals("Allow"))
                    {
                        // The current series is fetched before the insert because the insert takes
                        // Cust_Code from cmbCustCode.
                        GETCUSTCURRSERIES();
                        // This insert also writes Cust_CreditRating, Cust_RateCard, POS_Code and
                        // Previous_Value, which neither update statement sets, so this form sets
                        // them only when the customer is created.
                        sql = "insert into APOS_Customer(Cust_Code,Cust_Source,Title,Cust_Name,Cust_Address,Cust_Locality,Cust_City,Cust_State,Cust_StateCode,Cust_Country,Cust_PinCode,Cust_PhoneNo,Cust_MobileNo,Cust_Route,Cust_EmailId,Cust_Identifier,Cust_DOB,Cust_Gender,Marital_Status,Cust_SpouseName,Cust_SpouseDOB,Cust_MarriageDate,Cust_Image,Cust_CreditRating,Cust_InfoDate,Cust_LoyalityEffDate,Cust_Credit,Cust_RateCard,Cust_Like,Cust_Dislike,Vehical_Type,Vehical_No,Cust_Company,Cust_Designation,Cust_Profession,Cust_Education,FamilyMember,LifeStyle,Personality,Cust_PANNo,Cust_Remark,Cust_Comment,Loyality_Code,POS_Code,Value,Point,Previous_Value,Member_Type,Member_Status,Cust_TINNO,Cust_GRT,Cust_CT,Cust_DOBTYPE,Cust_StateType,Cust_AADHAR,Cust_Status,DefCust,DueDays,Cust_SMS,Cust_PMBNo,CMID)values(@Cust_Code,@Cust_Source,@Title,@Cust_Name,@Cust_Address,@Cust_Locality,@Cust_City,@Cust_State,@Cust_StateCode,@Cust_Country,@Cust_PinCode,@Cust_PhoneNo,@Cust_MobileNo,@Cust_Route,@Cust_EmailId,@Cust_Identifier,@Cust_DOB,@Cust_Gender,@Marital_Status,@Cust_SpouseName,@Cust_SpouseDOB,@Cust_MarriageDate,@Cust_Image,@Cust_CreditRating,@Cust_InfoDate,@Cust_LoyalityEffDate,@Cust_Credit,@Cust_RateCard,@Cust_Like,@Cust_Dislike,@Vehical_Type,@Vehical_No,@Cust_Company,@Cust_Designation,@Cust_Profession,@Cust_Education,@FamilyMember,@LifeStyle,@Personality,@Cust_PANNo,@Cust_Remark,@Cust_Comment,@Loyality_Code,@POS_Code,@Value,@Point,@Previous_Value,@Member_Type,@Member_Status,@Cust_TINNO,@Cust_GRT,@Cust_CT,@Cust_DOBTYPE,@Cust_StateType,@Cust_AADHAR,@Cust_Status,@DefCust,@DueDays,@Cust_SMS,@Cust_PMBNo,@CMID)";

                        cmd = new SqlCommand(sql, con);

                        // The code is read only after GETCUSTCURRSERIES has run, so the inserted
                        // Cust_Code is whatever cmbCustCode holds at that point.
                        cmd.Parameters.AddWithValue("@Cust_Code", cmbCustCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Source", cmbCustSource.Text.Trim());
                        cmd.Parameters.AddWithValue("@Title", cmbTitle.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Name", txtCName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Address", txtAddress.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Locality", cmbLocality.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_City", cmbCity.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_State", cmbState.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_StateCode", txtSCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Country", cmbCountry.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PinCode", txtPinCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PhoneNo", txtPhoneNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_MobileNo", txtMobileNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Route", txtROUTE.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_EmailId", txtEmailId.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Identifier", txtIdentifier.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_DOB", Convert.ToDateTime(dateDOB.Text));
                        cmd.Parameters.AddWithValue("@Cust_Gender", check);
                        cmd.Parameters.AddWithValue("@Marital_Status", cmbMS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_SpouseName", txtSpouseName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_SpouseDOB", Convert.ToDateTime(dateSDOB.Text));
                        cmd.Parameters.AddWithValue("@Cust_MarriageDate", Convert.ToDateTime(dateMARRIAGE.Text));
                        // Credit rating is taken from its combo box here and nowhere else in this
                        // handler.
                        cmd.Parameters.AddWithValue("@Cust_CreditRating", cmbCCRating.Text.Trim());
                        // Only this date's text is trimmed before parsing. The other pickers are
                        // parsed as they stand.
                        cmd.Parameters.AddWithValue("@Cust_InfoDate", Convert.ToDateTime(dateCustInfo.Text.Trim()));
                        cmd.Parameters.AddWithValue("@Cust_LoyalityEffDate", Convert.ToDateTime(dateMemShipExp.Text));
                        cmd.Parameters.AddWithValue("@Cust_Credit", txtCCredit.Text.Trim());
                        // The rate card is set only on creation.
                        cmd.Parameters.AddWithValue("@Cust_RateCard", cmbRCard.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Like", rtxtCustLike.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Dislike", rtxtCustDislike.Text.Trim());
                        cmd.Parameters.AddWithValue("@Vehical_Type", cmbVType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Vehical_No", txtVNo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Company", txtCompany.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Designation", txtDesignation.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Profession", txtProfession.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Education", txtEducation.Text.Trim());
                        cmd.Parameters.AddWithValue("@FamilyMember", NDTFMembers.Value);
                        cmd.Parameters.AddWithValue("@LifeStyle", txtLifeStyle.Text.Trim());
                        cmd.Parameters.AddWithValue("@Personality", txtPersonality.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_PANNo", txtPANNO.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Remark", txtRemarks.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_Comment", rtxtComment.Text.Trim());
                        cmd.Parameters.AddWithValue("@Loyality_Code", cmbCategory.Text.Trim());
                        // The customer's POS code comes from cmbPOS, separate from the tills in
                        // checkedListBox1 used for credit rows.
                        cmd.Parameters.AddWithValue("@POS_Code", cmbPOS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Value", cardvalue);
                        cmd.Parameters.AddWithValue("@Point", cardpoint);
                        // A new customer starts with a previous value of "0.00".
                        cmd.Parameters.AddWithValue("@Previous_Value", "0.00");
                        cmd.Parameters.AddWithValue("@Member_Type", cmbMemType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Member_Status", cmbMEMSTATUS.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_TINNO", txtTIN.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_GRT", cmbGRT.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_CT", cmbCT.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_DOBTYPE", dobtype);
                        cmd.Parameters.AddWithValue("@Cust_StateType", cmbStateType.Text.Trim());
                        cmd.Parameters.AddWithValue("@Cust_AADHAR", txtAADHARNO.Text.Trim());
                        // Cust_Status is written from the combo box on both insert and update.
                        cmd.Parameters.AddWithValue("@Cust_Status", cmbCustStatus.Text.Trim());
                        cmd.Parameters.AddWithValue("@DefCust", cmbDEFCUST.Text.Trim());
                        // A blank or non-numeric due-days entry throws here, before the new
                        // customer row is inserted.
                        cmd.Parameters.AddWithValue("@DueDays", Convert.ToInt32(txtDueDays.Text.Trim()));
                        cmd.Parameters.AddWithValue("@Cust_SMS", chkSMS.Checked);
                        cmd.Parameters.AddWithValue("@Cust_PMBNo", chkPMNO.Checked);
                        // CMID takes suid on creation, just as on update.
                        cmd.Parameters.AddWithValue("@CMID", suid);
                        // Same ordering: conv_photo must run after cmd is built and before it
                        // executes.
                        conv_photo();
                        // The connection is opened just for this insert, which commits on its own
                        // before SETOPNBAL and the discount rows.
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        // The opening balance is set right after the new row exists, and before
                        // any discount or credit rows are added.
                        SETOPNBAL();
                        // New-customer discount rows are not wrapped in a transaction and no
                        // delete runs first. Each row's insert opens, runs and closes on its own,
                        // so a failure leaves the customer row and earlier discount rows in place.
                        for (int i = 0; i < dataGridView2.Rows.Count; i++)
                        {
                            // SAVE DISCOUNT PERMISSION
                            if (dataGridView2[0, i].Value != null && dataGridView2[0, i].Value.ToString() != string.Empty)
                            {
                                // Column 0 gives the discount text, with "0" for a blank cell, the
                                // same as in the update path.
                                disc = dataGridView2.Rows[i].Cells[0].Value.ToString();
                            }
                            else
                            {
                                disc = "0";
                            }
                            // The date fallback works the same as in the update path, but it tests
                            // with string.IsNullOrEmpty.
                            String date1;
                            {
                                if (string.IsNullOrEmpty(dateTimePicker6.Text))
                                {
                                    date1 = date;
                                }
                                else
                                {
                                    date1 = dateTimePicker6.Text;
                                }
                            }
                            String date2;
                            {
                                if (string.IsNullOrEmpty(dateTimePicker7.Text))
                                {
                                    date2 = date;
                                }
                                else
                                {
                                    date2 = dateTimePicker7.Text;
                                }
                            }
                            // A blank tax-code cell is stored as "NT".
                            if (dataGridView2[1, i].Value != null && dataGridView2[1, i].Value.ToString() != string.Empty)
                            {
                                gtaxcode = dataGridView2.Rows[i].Cells[1].Value.ToString();
                            }
                            else
                            {
                                gtaxcode = "NT";
                            }
                            sql = "insert into APOS_Customer_Disc(Customer_Code,Group_Code,Discount,Discount_Valid,Valid_To,Active,TaxActive,TaxCode,Firm)" +
                                    "values(@Customer_Code,@Group_Code,@Discount,@Discount_Valid,@Valid_To,@Active,@TaxActive,@TaxCode,@Firm)";
                            // No transaction is passed, so each row is its own unit of work.
                            cmd = new SqlCommand(sql, con);
                            cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Group_Code", dataGridView2.Rows[i].Cells[2].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Discount", disc);
                            cmd.Parameters.AddWithValue("@Discount_Valid", Convert.ToDateTime(date1));
                            cmd.Parameters.AddWithValue("@Valid_To", Convert.ToDateTime(date2));
                            cmd.Parameters.AddWithValue("@Active", custactdisc);
                            cmd.Parameters.AddWithValue("@TaxActive", custacttax);
                            cmd.Parameters.AddWithValue("@TaxCode", gtaxcode);
                            cmd.Parameters.AddWithValue("@Firm", firm);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            // The connection is closed after each row so the next iteration's Open
                            // succeeds.
                            con.Close();
                        }
                        // On a new customer every credit row is inserted once per list item (till),
                        // with no existence check: one row per till and description, with that
                        // till's Status.
                        for (int i = 0; i < checkedListBox1.Items.Count; i++)
                        {
                            // Checked and unchecked tills both get rows. The checked state becomes
                            // Status.
                            if (checkedListBox1.GetItemChecked(i) == true)
                            {
                                checkpos = true;
                                str = (string)checkedListBox1.Items[i];
                            }
                            else
                            {
                                checkpos = false;
                                str = (string)checkedListBox1.Items[i];
                            }
                            // For 2 tills and 3 credit rows this inserts 6 rows.
                            for (int j = 0; j < dataGridView5.Rows.Count; j++)
                            {
                                // A blank credit cell is stored as "0".
                                if (dataGridView5[1, j].Value != null && dataGridView5[1, j].Value.ToString() != string.Empty)
                                {
                                    credit = dataGridView5.Rows[j].Cells[1].Value.ToString();
                                }
                                else
                                {
                                    credit = "0";
                                }
                                // As in the update path, type keeps its earlier value when neither
                                // radio is checked.
                                if (rbtnGrp.Checked == true)
                                {
                                    type = "Group";
                                }
                                if (rbtnCat.Checked == true)
                                {
                                    type = "Category";
                                }
                                #region "CREDIT"
                                // There is no lookup here. Saving the same new code again would
                                // reach this insert once more only if it passed the checks above.
                                sql = "insert into APOS_Customer_Credit(Customer_Code,Type,Description,Credit_Limit,Status,POS_Code,Firm)" +
                                    "values(@Customer_Code,@Type,@Description,@Credit_Limit,@Status,@POS_Code,@Firm)";
                                cmd = new SqlCommand(sql, con);
                                cmd.Parameters.AddWithValue("@Customer_Code", cmbCustCode.Text.Trim());
                                cmd.Parameters.AddWithValue("@Type", type);
                                cmd.Parameters.AddWithValue("@Description", dataGridView5.Rows[j].Cells[0].FormattedValue.ToString());
                                cmd.Parameters.AddWithValue("@Credit_Limit", credit);
                                cmd.Parameters.AddWithValue("@Status", checkpos);
                                cmd.Parameters.AddWithValue("@POS_Code", str);
                                cmd.Parameters.AddWithValue("@Firm", firm);
                                con.Open();
                                cmd.ExecuteNonQuery();
                                // Each credit row is committed as soon as it is inserted.
                                con.Close();
                                #endregion
                            }
                        }
                        // The form is reset and the grid rebound the same way as after an update.
                        MessageBox.Show("Customer Record Saved Successfully");
                        // The reset waits until the modal success message is dismissed.
                        GETCUSTRESET();
                        // The rebind is the same as in the update path, so the grid ends in the
                        // same state after either kind of save.
                        sql = "select distinct GroupCode from APOS_Group_Master where Firm=@Firm";
                        da = new SqlDataAdapter(sql, con);
                        da.SelectCommand.Parameters.AddWithValue("@Firm", firm);
                        dt = new DataTable();
                        da.Fill(dt);
                        // Name and binding are set again so the save loops keep finding group
                        // codes in column 2.
                        dataGridView2.Columns[2].Name = "GroupCode";
                        dataGridView2.Columns[2].DataPropertyName = "GroupCode";
                        dataGridView2.DataSource = dt;
                        // Only the start-date picker is reset to date.
                        dateTimePicker6.Text = date;
                        GETCUSTSERIES();
                        // Focus returns to the code box for the next customer. No return is needed
                        // because the branch ends here.
                        cmbCustCode.Focus();
                    }
                    else
                    {
                        // tn is the limit passed to the config check above. It is shown so the
                        // user sees the ceiling that was applied.
                        MessageBox.Show("You can't create more than " + tn + " Customer...For further please contact to administrator...http://www.vendor-support.example...");
                    }
                }
            }

            catch (SqlException sqlex)
            {
                // SqlException is caught before Exception because it is the more specific type.
                // Database errors and other errors get different captions.
                MessageBox.Show(sqlex.Message.ToString(), "Error 1211", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // This catches everything that is not a SqlException, including FormatException
                // from date or due-days parsing and InvalidCastException from the list cast. Only
                // the message text is shown, and rows already committed before the failure stay.
                MessageBox.Show(ex.Message.ToString(), "Error 1215", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { con.Close(); }
        }
        #endregion
    }
}
