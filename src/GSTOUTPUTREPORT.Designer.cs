namespace POS
{
    partial class GSTOUTPUTREPORT
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbPOS;
        private System.Windows.Forms.ComboBox cmbRPTTYPE;
        private System.Windows.Forms.ComboBox cmbCOLLTYPE;
        private System.Windows.Forms.DateTimePicker dateFROM;
        private System.Windows.Forms.DateTimePicker dateTO;
        private System.Windows.Forms.Button btnGNEXCEL;
        private System.Windows.Forms.Button btnGENEXCEL;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbPOS = new System.Windows.Forms.ComboBox();
            this.cmbRPTTYPE = new System.Windows.Forms.ComboBox();
            this.cmbCOLLTYPE = new System.Windows.Forms.ComboBox();
            this.dateFROM = new System.Windows.Forms.DateTimePicker();
            this.dateTO = new System.Windows.Forms.DateTimePicker();
            this.btnGNEXCEL = new System.Windows.Forms.Button();
            this.btnGENEXCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.cmbPOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPOS.Location = new System.Drawing.Point(20, 20);
            this.cmbPOS.Size = new System.Drawing.Size(200, 22);
            this.cmbPOS.Name = "cmbPOS";
            this.cmbRPTTYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRPTTYPE.Items.AddRange(new object[] { "ALL", "B2B", "B2CL", "B2CS", "HSN", "CDNR" });
            this.cmbRPTTYPE.Location = new System.Drawing.Point(20, 50);
            this.cmbRPTTYPE.Size = new System.Drawing.Size(200, 22);
            this.cmbRPTTYPE.Name = "cmbRPTTYPE";
            this.cmbCOLLTYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCOLLTYPE.Items.AddRange(new object[] { "Bill", "JOB" });
            this.cmbCOLLTYPE.Location = new System.Drawing.Point(20, 80);
            this.cmbCOLLTYPE.Size = new System.Drawing.Size(200, 22);
            this.cmbCOLLTYPE.Name = "cmbCOLLTYPE";
            this.dateFROM.CustomFormat = "dd/MM/yyyy";
            this.dateFROM.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFROM.Location = new System.Drawing.Point(20, 110);
            this.dateFROM.Size = new System.Drawing.Size(200, 22);
            this.dateFROM.Name = "dateFROM";
            this.dateTO.CustomFormat = "dd/MM/yyyy";
            this.dateTO.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTO.Location = new System.Drawing.Point(20, 140);
            this.dateTO.Size = new System.Drawing.Size(200, 22);
            this.dateTO.Name = "dateTO";
            this.btnGNEXCEL.Location = new System.Drawing.Point(20, 175);
            this.btnGNEXCEL.Size = new System.Drawing.Size(200, 28);
            this.btnGNEXCEL.Name = "btnGNEXCEL";
            this.btnGNEXCEL.Text = "EXPORT GSTR1";
            this.btnGNEXCEL.Click += new System.EventHandler(this.btnGNEXCEL_Click);
            this.btnGENEXCEL.Location = new System.Drawing.Point(20, 210);
            this.btnGENEXCEL.Size = new System.Drawing.Size(200, 28);
            this.btnGENEXCEL.Name = "btnGENEXCEL";
            this.btnGENEXCEL.Text = "EXPORT GSTR1 (OLD FORMAT)";
            this.btnGENEXCEL.Click += new System.EventHandler(this.btnGENEXCEL_Click);
            this.ClientSize = new System.Drawing.Size(240, 255);
            this.Controls.Add(this.cmbPOS);
            this.Controls.Add(this.cmbRPTTYPE);
            this.Controls.Add(this.cmbCOLLTYPE);
            this.Controls.Add(this.dateFROM);
            this.Controls.Add(this.dateTO);
            this.Controls.Add(this.btnGNEXCEL);
            this.Controls.Add(this.btnGENEXCEL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GSTOUTPUTREPORT";
            this.Text = "GSTR1 EXPORT";
            this.Load += new System.EventHandler(this.GSTOUTPUTREPORT_Load);
            this.ResumeLayout(false);
        }
    }
}
