namespace Weltetra.TaldeRa.UserActivity.App.Dordelix.Team14
{
    partial class EmotionAskForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmotionAskForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.emotionUserControl16 = new EmotionUserControl1();
            this.emotionUserControl18 = new EmotionUserControl1();
            this.emotionUserControl17 = new EmotionUserControl1();
            this.emotionUserControl15 = new EmotionUserControl1();
            this.emotionUserControl14 = new EmotionUserControl1();
            this.emotionUserControl13 = new EmotionUserControl1();
            this.emotionUserControl12 = new EmotionUserControl1();
            this.emotionUserControl11 = new EmotionUserControl1();
            this.emotionUserControl19 = new EmotionUserControl1();
            this.emotionUserControl110 = new EmotionUserControl1();
            this.emotionUserControl111 = new EmotionUserControl1();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(2, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(290, 480);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.emotionUserControl111);
            this.tabPage1.Controls.Add(this.emotionUserControl18);
            this.tabPage1.Controls.Add(this.emotionUserControl17);
            this.tabPage1.Controls.Add(this.emotionUserControl15);
            this.tabPage1.Controls.Add(this.emotionUserControl14);
            this.tabPage1.Controls.Add(this.emotionUserControl13);
            this.tabPage1.Controls.Add(this.emotionUserControl12);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(282, 454);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Základné";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.emotionUserControl110);
            this.tabPage2.Controls.Add(this.emotionUserControl11);
            this.tabPage2.Controls.Add(this.emotionUserControl19);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(282, 513);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ostatné";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 487);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 91);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Neprítomný používateľ";
            // 
            // emotionUserControl16
            // 
            this.emotionUserControl16.Emotion = EmotionState.Normal;
            this.emotionUserControl16.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl16.Image")));
            this.emotionUserControl16.Location = new System.Drawing.Point(21, 501);
            this.emotionUserControl16.Name = "emotionUserControl16";
            this.emotionUserControl16.Size = new System.Drawing.Size(247, 66);
            this.emotionUserControl16.TabIndex = 0;
            // 
            // emotionUserControl18
            // 
            this.emotionUserControl18.Emotion = EmotionState.Normal;
            this.emotionUserControl18.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl18.Image")));
            this.emotionUserControl18.Location = new System.Drawing.Point(15, 382);
            this.emotionUserControl18.Name = "emotionUserControl18";
            this.emotionUserControl18.Size = new System.Drawing.Size(247, 69);
            this.emotionUserControl18.TabIndex = 6;
            // 
            // emotionUserControl17
            // 
            this.emotionUserControl17.Emotion = EmotionState.Normal;
            this.emotionUserControl17.Image = global::Weltetra.TaldeRa.UserActivity.App.Properties.Resources.AppIconImg;
            this.emotionUserControl17.Location = new System.Drawing.Point(15, 318);
            this.emotionUserControl17.Name = "emotionUserControl17";
            this.emotionUserControl17.Size = new System.Drawing.Size(247, 68);
            this.emotionUserControl17.TabIndex = 5;
            // 
            // emotionUserControl15
            // 
            this.emotionUserControl15.Emotion = EmotionState.Normal;
            this.emotionUserControl15.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl15.Image")));
            this.emotionUserControl15.Location = new System.Drawing.Point(15, 253);
            this.emotionUserControl15.Name = "emotionUserControl15";
            this.emotionUserControl15.Size = new System.Drawing.Size(247, 72);
            this.emotionUserControl15.TabIndex = 4;
            // 
            // emotionUserControl14
            // 
            this.emotionUserControl14.Emotion = EmotionState.Normal;
            this.emotionUserControl14.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl14.Image")));
            this.emotionUserControl14.Location = new System.Drawing.Point(15, 191);
            this.emotionUserControl14.Name = "emotionUserControl14";
            this.emotionUserControl14.Size = new System.Drawing.Size(247, 82);
            this.emotionUserControl14.TabIndex = 3;
            // 
            // emotionUserControl13
            // 
            this.emotionUserControl13.Emotion = EmotionState.Normal;
            this.emotionUserControl13.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl13.Image")));
            this.emotionUserControl13.Location = new System.Drawing.Point(15, 129);
            this.emotionUserControl13.Name = "emotionUserControl13";
            this.emotionUserControl13.Size = new System.Drawing.Size(247, 82);
            this.emotionUserControl13.TabIndex = 2;
            // 
            // emotionUserControl12
            // 
            this.emotionUserControl12.Emotion = EmotionState.Normal;
            this.emotionUserControl12.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl12.Image")));
            this.emotionUserControl12.Location = new System.Drawing.Point(15, 67);
            this.emotionUserControl12.Name = "emotionUserControl12";
            this.emotionUserControl12.Size = new System.Drawing.Size(247, 82);
            this.emotionUserControl12.TabIndex = 1;
            // 
            // emotionUserControl11
            // 
            this.emotionUserControl11.Emotion = EmotionState.Normal;
            this.emotionUserControl11.Enabled = false;
            this.emotionUserControl11.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl11.Image")));
            this.emotionUserControl11.Location = new System.Drawing.Point(15, 78);
            this.emotionUserControl11.Name = "emotionUserControl11";
            this.emotionUserControl11.Size = new System.Drawing.Size(247, 65);
            this.emotionUserControl11.TabIndex = 5;
            // 
            // emotionUserControl19
            // 
            this.emotionUserControl19.Emotion = EmotionState.Normal;
            this.emotionUserControl19.Enabled = false;
            this.emotionUserControl19.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl19.Image")));
            this.emotionUserControl19.Location = new System.Drawing.Point(15, 6);
            this.emotionUserControl19.Name = "emotionUserControl19";
            this.emotionUserControl19.Size = new System.Drawing.Size(247, 66);
            this.emotionUserControl19.TabIndex = 2;
            // 
            // emotionUserControl110
            // 
            this.emotionUserControl110.Emotion = EmotionState.Normal;
            this.emotionUserControl110.Enabled = false;
            this.emotionUserControl110.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl110.Image")));
            this.emotionUserControl110.Location = new System.Drawing.Point(15, 149);
            this.emotionUserControl110.Name = "emotionUserControl110";
            this.emotionUserControl110.Size = new System.Drawing.Size(247, 65);
            this.emotionUserControl110.TabIndex = 8;
            // 
            // emotionUserControl111
            // 
            this.emotionUserControl111.Emotion = EmotionState.Normal;
            this.emotionUserControl111.Image = ((System.Drawing.Image)(resources.GetObject("emotionUserControl111.Image")));
            this.emotionUserControl111.Location = new System.Drawing.Point(15, 6);
            this.emotionUserControl111.Name = "emotionUserControl111";
            this.emotionUserControl111.Size = new System.Drawing.Size(247, 64);
            this.emotionUserControl111.TabIndex = 7;
            // 
            // EmotionAskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 582);
            this.ControlBox = false;
            this.Controls.Add(this.emotionUserControl16);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "EmotionAskForm";
            this.Text = "Aký práve som ?";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private EmotionUserControl1 emotionUserControl15;
        private EmotionUserControl1 emotionUserControl14;
        private EmotionUserControl1 emotionUserControl13;
        private EmotionUserControl1 emotionUserControl12;
        private System.Windows.Forms.GroupBox groupBox1;
        private EmotionUserControl1 emotionUserControl16;
        private EmotionUserControl1 emotionUserControl19;
        private EmotionUserControl1 emotionUserControl17;
        private EmotionUserControl1 emotionUserControl11;
        private EmotionUserControl1 emotionUserControl18;
        private EmotionUserControl1 emotionUserControl111;
        private EmotionUserControl1 emotionUserControl110;
    }
}
