using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace POS
{
    public partial class CustomerProfile : Form
    {
        string sql;
        bool chk;
        SqlDataReader cr;
        string strCASH, strCC, strCUSTCRDIT, strCHEQUE, strTRANS;

        /// <summary>
        /// Fills the customer type list (cmbCT) from APOS_CustomerType. Errors go to the caller.
        /// </summary>
        private void CUSTOMERTYPE()
        {
            da = new SqlDataAdapter("select Customer_Type from APOS_CustomerType", con);
            dsCUSTOMERTYPE = new DataSet();
            da.Fill(dsCUSTOMERTYPE, "APOS_CustomerType");
            cmbCT.DataSource = dsCUSTOMERTYPE.Tables["APOS_CustomerType"];
            cmbCT.DisplayMember = "Customer_Type";
            cmbCT.SelectedIndex = -1;
        }

        /// <summary>
        /// Offers the next customer code of the series in cmbCustCode, without taking it.
        /// </summary>
        private void GETCUSTSERIES()
        {
            cmbCustCode.Text = CUSTSERIES("GETCUSTSERIES");
        }

        /// <summary>
        /// Takes the customer code of the series just before the insert, into custcode.
        /// </summary>
        private void GETCUSTCURRSERIES()
        {
            custcode = CUSTSERIES("GETCUSTCURRSERIES");
        }

        private string CUSTSERIES(string procedure)
        {
            try
            {
                cmd = new SqlCommand(procedure, con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Transaction_Description", "Customer");
                cmd.Parameters.AddWithValue("@Firm", firm);
                cmd.Parameters.Add("@CurrNo", SqlDbType.VarChar, 30);
                cmd.Parameters["@CurrNo"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                return cmd.Parameters["@CurrNo"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Clears the entries for a new customer. The code in cmbCustCode stays.
        /// </summary>
        private void GETCUSTRESET()
        {
            foreach (TextBox t in new[] { txtCName, txtAddress, txtSCode, txtPinCode, txtPhoneNo, txtMobileNo, txtROUTE, txtEmailId, txtIdentifier, txtTIN, txtAADHARNO, txtPANNO,
                txtSpouseName, txtCCredit, txtVNo, txtCompany, txtDesignation, txtProfession, txtEducation, txtLifeStyle, txtPersonality, txtRemarks })
                t.Text = "";
            foreach (ComboBox c in new[] { cmbLocality, cmbCity, cmbState, cmbCountry, cmbStateType, cmbGRT, cmbCT, cmbMS, cmbMemType, cmbCategory, cmbCCRating, cmbRCard, cmbVType, cmbCustSource })
            {
                c.SelectedIndex = -1;
                c.Text = "";
            }
            foreach (DateTimePicker d in new[] { dateDOB, dateSDOB, dateMARRIAGE, dateCustInfo, dateMemShipExp })
                d.Value = Convert.ToDateTime(date);
            rtxtCustLike.Text = rtxtCustDislike.Text = rtxtComment.Text = "";
            cmbMEMSTATUS.Text = "N";
            cmbCustStatus.Text = "Active";
            cmbDEFCUST.Text = "N";
            cmbOpnBalType.Text = "Dr";
            txtOpnBal.Text = "0.00";
            txtDueDays.Text = "0";
            txtValue.Text = txtPoint.Text = oldpoint = "0";
            NDTFMembers.Value = 0;
            rbtnMale.Checked = checkNO.Checked = true;
            chkSMS.Checked = chkPMNO.Checked = false;
            picCUSTIMAGE.Image = null;
            listCUSTOMER.DataSource = null;
            rbtnCUSTN.Checked = true;
        }

        /// <summary>
        /// Adds @Cust_Image to cmd: the photo as JPEG bytes, or NULL with no photo.
        /// </summary>
        private void conv_photo()
        {
            if (picCUSTIMAGE.Image == null)
            {
                cmd.Parameters.Add("@Cust_Image", SqlDbType.Image).Value = DBNull.Value;
                return;
            }
            ms = new MemoryStream();
            picCUSTIMAGE.Image.Save(ms, ImageFormat.Jpeg);
            photo_aray = ms.ToArray();
            cmd.Parameters.Add("@Cust_Image", SqlDbType.Image).Value = photo_aray;
        }

        /// <summary>
        /// Splits the membership amount into the voucher's settlement amounts by its mode.
        /// A non-numeric amount throws to the caller before anything is written.
        /// </summary>
        private void VOUCHER()
        {
            msettamt = Convert.ToDouble(txtMEMAMOUNT.Text.Trim());
            msettmode = cmbMEMSETT.Text.Trim().ToUpper();
            mcash = msettmode == "CASH" ? msettamt : 0;
            mcbcard = msettmode == "CARD" ? msettamt : 0;
            mcheque = msettmode == "CHEQUE" ? msettamt : 0;
            mcredit = msettmode == "CREDIT" ? msettamt : 0;
            mtranamt = msettmode == "TRANSFER" ? msettamt : 0;
            mpaytm = msettmode == "PAYTM" ? msettamt : 0;
            mupi = msettmode == "UPI" ? msettamt : 0;
            mgpay = msettmode == "GPAY" ? msettamt : 0;
            mphonepe = msettmode == "PHONEPE" ? msettamt : 0;
        }
    }
}
