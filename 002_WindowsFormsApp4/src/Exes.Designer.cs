namespace WindowsFormsApp4
{
    partial class Exes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Exes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label8 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button12 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.data_push = new System.Windows.Forms.Button();
            this.data_delete = new System.Windows.Forms.Button();
            this.share_drive = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Download Folder";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(110, 12);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(400, 20);
            this.textBox2.TabIndex = 1;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(520, 10);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(110, 24);
            this.button12.TabIndex = 2;
            this.button12.Text = "Change";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 50);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 40);
            this.button1.TabIndex = 3;
            this.button1.Text = "Front Office";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(222, 50);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(200, 40);
            this.button19.TabIndex = 4;
            this.button19.Text = "TDirBill1DB_MixDsp";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(432, 50);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(200, 40);
            this.button18.TabIndex = 5;
            this.button18.Text = "Combined_Touch_POS";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(12, 96);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(200, 40);
            this.button9.TabIndex = 6;
            this.button9.Text = "MIS Combined_Touch_POS";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(222, 96);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(200, 40);
            this.button10.TabIndex = 7;
            this.button10.Text = "POS Counter";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(432, 96);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(200, 40);
            this.button5.TabIndex = 8;
            this.button5.Text = "MIS Counter POS";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(12, 142);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(200, 40);
            this.button11.TabIndex = 9;
            this.button11.Text = "NewBackup";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(222, 142);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(200, 40);
            this.button16.TabIndex = 10;
            this.button16.Text = "Execute_Patch";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(432, 142);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(200, 40);
            this.button20.TabIndex = 11;
            this.button20.Text = "doPDF";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // data_push
            // 
            this.data_push.Location = new System.Drawing.Point(12, 188);
            this.data_push.Name = "data_push";
            this.data_push.Size = new System.Drawing.Size(200, 40);
            this.data_push.TabIndex = 12;
            this.data_push.Text = "Online Data Push";
            this.data_push.UseVisualStyleBackColor = true;
            this.data_push.Click += new System.EventHandler(this.data_push_Click);
            // 
            // data_delete
            // 
            this.data_delete.Location = new System.Drawing.Point(222, 188);
            this.data_delete.Name = "data_delete";
            this.data_delete.Size = new System.Drawing.Size(200, 40);
            this.data_delete.TabIndex = 13;
            this.data_delete.Text = "Online Data Delete";
            this.data_delete.UseVisualStyleBackColor = true;
            this.data_delete.Click += new System.EventHandler(this.data_delete_Click);
            // 
            // share_drive
            // 
            this.share_drive.Location = new System.Drawing.Point(432, 188);
            this.share_drive.Name = "share_drive";
            this.share_drive.Size = new System.Drawing.Size(200, 40);
            this.share_drive.TabIndex = 14;
            this.share_drive.Text = "Share Drive";
            this.share_drive.UseVisualStyleBackColor = true;
            this.share_drive.Click += new System.EventHandler(this.share_drive_Click);
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(12, 234);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(200, 40);
            this.button14.TabIndex = 15;
            this.button14.Text = "Online Data Setup";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(222, 234);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(200, 40);
            this.button3.TabIndex = 16;
            this.button3.Text = "MySQLDataBridge";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(432, 234);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(200, 40);
            this.button4.TabIndex = 17;
            this.button4.Text = "POSDecryptionTool";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 290);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(618, 23);
            this.progressBar1.TabIndex = 18;
            this.progressBar1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 325);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 19;
            this.label1.Visible = false;
            // 
            // Exes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 360);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.share_drive);
            this.Controls.Add(this.data_delete);
            this.Controls.Add(this.data_push);
            this.Controls.Add(this.button20);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button18);
            this.Controls.Add(this.button19);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label8);
            this.Name = "Exes";
            this.Text = "Exes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Exes_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button data_push;
        private System.Windows.Forms.Button data_delete;
        private System.Windows.Forms.Button share_drive;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
    }
}
