namespace ZalsaRix.Forms
{
    partial class FormAbout
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelName = new System.Windows.Forms.Label();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelAdditional = new System.Windows.Forms.Label();
            this.labelPromptLicense = new System.Windows.Forms.Label();
            this.linkLabelLicense = new System.Windows.Forms.LinkLabel();
            this.labelPromptWebSite = new System.Windows.Forms.Label();
            this.linkLabelWebSite = new System.Windows.Forms.LinkLabel();
            this.labelPromptEmail = new System.Windows.Forms.Label();
            this.linkLabelEmail = new System.Windows.Forms.LinkLabel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelPromptRight = new System.Windows.Forms.Label();
            this.separatorLine1 = new ZalsaRix.Controls.BorderLine();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::ZalsaRix.Properties.Resources.AboutImage;
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(410, 37);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(61, 49);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(336, 25);
            this.labelName.TabIndex = 1;
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(16, 51);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.TabIndex = 2;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelVersion
            // 
            this.labelVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(65, 83);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(332, 13);
            this.labelVersion.TabIndex = 2;
            // 
            // labelCopyright
            // 
            this.labelCopyright.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright.Location = new System.Drawing.Point(65, 102);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(332, 13);
            this.labelCopyright.TabIndex = 3;
            // 
            // labelAdditional
            // 
            this.labelAdditional.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdditional.Location = new System.Drawing.Point(65, 121);
            this.labelAdditional.Name = "labelAdditional";
            this.labelAdditional.Size = new System.Drawing.Size(332, 26);
            this.labelAdditional.TabIndex = 4;
            // 
            // labelPromptLicense
            // 
            this.labelPromptLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPromptLicense.AutoSize = true;
            this.labelPromptLicense.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPromptLicense.Location = new System.Drawing.Point(65, 153);
            this.labelPromptLicense.Name = "labelPromptLicense";
            this.labelPromptLicense.Size = new System.Drawing.Size(236, 13);
            this.labelPromptLicense.TabIndex = 5;
            this.labelPromptLicense.Text = "This product is licensed under the terms of the :";
            // 
            // linkLabelLicense
            // 
            this.linkLabelLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelLicense.AutoSize = true;
            this.linkLabelLicense.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.linkLabelLicense.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelLicense.Location = new System.Drawing.Point(75, 172);
            this.linkLabelLicense.Name = "linkLabelLicense";
            this.linkLabelLicense.Size = new System.Drawing.Size(0, 13);
            this.linkLabelLicense.TabIndex = 6;
            this.linkLabelLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLicense_LinkClicked);
            // 
            // labelPromptWebSite
            // 
            this.labelPromptWebSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPromptWebSite.AutoSize = true;
            this.labelPromptWebSite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPromptWebSite.Location = new System.Drawing.Point(65, 203);
            this.labelPromptWebSite.Name = "labelPromptWebSite";
            this.labelPromptWebSite.Size = new System.Drawing.Size(57, 13);
            this.labelPromptWebSite.TabIndex = 7;
            this.labelPromptWebSite.Text = "Web Site :";
            // 
            // linkLabelWebSite
            // 
            this.linkLabelWebSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelWebSite.AutoSize = true;
            this.linkLabelWebSite.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.linkLabelWebSite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelWebSite.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelWebSite.Location = new System.Drawing.Point(127, 203);
            this.linkLabelWebSite.Name = "linkLabelWebSite";
            this.linkLabelWebSite.Size = new System.Drawing.Size(145, 13);
            this.linkLabelWebSite.TabIndex = 8;
            this.linkLabelWebSite.TabStop = true;
            this.linkLabelWebSite.Text = "www.vendor-software.example";
            this.linkLabelWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebSite_LinkClicked);
            // 
            // labelPromptEmail
            // 
            this.labelPromptEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPromptEmail.AutoSize = true;
            this.labelPromptEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPromptEmail.Location = new System.Drawing.Point(65, 222);
            this.labelPromptEmail.Name = "labelPromptEmail";
            this.labelPromptEmail.Size = new System.Drawing.Size(38, 13);
            this.labelPromptEmail.TabIndex = 9;
            this.labelPromptEmail.Text = "Email :";
            // 
            // linkLabelEmail
            // 
            this.linkLabelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelEmail.AutoSize = true;
            this.linkLabelEmail.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.linkLabelEmail.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelEmail.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelEmail.Location = new System.Drawing.Point(127, 222);
            this.linkLabelEmail.Name = "linkLabelEmail";
            this.linkLabelEmail.Size = new System.Drawing.Size(145, 13);
            this.linkLabelEmail.TabIndex = 10;
            this.linkLabelEmail.TabStop = true;
            this.linkLabelEmail.Text = "info@vendor-software.example";
            this.linkLabelEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEmail_LinkClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(321, 262);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelPromptRight
            // 
            this.labelPromptRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPromptRight.AutoSize = true;
            this.labelPromptRight.Font = new System.Drawing.Font("Tahoma", 7.5F);
            this.labelPromptRight.Location = new System.Drawing.Point(66, 262);
            this.labelPromptRight.Name = "labelPromptRight";
            this.labelPromptRight.Size = new System.Drawing.Size(186, 12);
            this.labelPromptRight.TabIndex = 12;
            this.labelPromptRight.Text = "All Right Reserved for ZalsaRix.";
            // 
            // separatorLine1
            // 
            this.separatorLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.separatorLine1.BorderLinePolarity = ZalsaRix.Controls.BorderLine.LinePolarity.Horizontal;
            this.separatorLine1.BorderLineType = ZalsaRix.Controls.BorderLine.LineType.Modern;
            this.separatorLine1.Location = new System.Drawing.Point(66, 252);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new System.Drawing.Size(335, 2);
            this.separatorLine1.TabIndex = 11;
            this.separatorLine1.TabStop = false;
            // 
            // FormAbout
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(410, 296);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.separatorLine1);
            this.Controls.Add(this.linkLabelEmail);
            this.Controls.Add(this.linkLabelWebSite);
            this.Controls.Add(this.linkLabelLicense);
            this.Controls.Add(this.labelPromptLicense);
            this.Controls.Add(this.labelPromptEmail);
            this.Controls.Add(this.labelPromptWebSite);
            this.Controls.Add(this.labelPromptRight);
            this.Controls.Add(this.labelAdditional);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelAdditional;
        private System.Windows.Forms.Label labelPromptLicense;
        private System.Windows.Forms.LinkLabel linkLabelLicense;
        private System.Windows.Forms.Label labelPromptWebSite;
        private System.Windows.Forms.LinkLabel linkLabelWebSite;
        private System.Windows.Forms.Label labelPromptEmail;
        private System.Windows.Forms.LinkLabel linkLabelEmail;
        private ZalsaRix.Controls.BorderLine separatorLine1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelPromptRight;
    }
}
