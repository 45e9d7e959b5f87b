namespace CydeVex
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.inputFileLabel = new System.Windows.Forms.Label();
			this.inputFileTextBox = new System.Windows.Forms.TextBox();
			this.inputFileBrowseButton = new System.Windows.Forms.Button();
			this.useStyleSheetCheckBox = new System.Windows.Forms.CheckBox();
			this.styleSheetComboBox = new System.Windows.Forms.ComboBox();
			this.styleSheetBrowseButton = new System.Windows.Forms.Button();
			this.outputFileLabel = new System.Windows.Forms.Label();
			this.outputFileTextBox = new System.Windows.Forms.TextBox();
			this.outputFileBrowseButton = new System.Windows.Forms.Button();
			this.openFileCheckBox = new System.Windows.Forms.CheckBox();
			this.convertButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.conversionProgressBar = new System.Windows.Forms.ProgressBar();
			this.resultsTextBox = new System.Windows.Forms.TextBox();
			this.conversionWorker = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// inputFileLabel
			// 
			this.inputFileLabel.AutoSize = true;
			this.inputFileLabel.Location = new System.Drawing.Point(12, 15);
			this.inputFileLabel.Name = "inputFileLabel";
			this.inputFileLabel.Size = new System.Drawing.Size(72, 13);
			this.inputFileLabel.TabIndex = 0;
			this.inputFileLabel.Text = "Input file:";
			// 
			// inputFileTextBox
			// 
			this.inputFileTextBox.Location = new System.Drawing.Point(120, 12);
			this.inputFileTextBox.Name = "inputFileTextBox";
			this.inputFileTextBox.Size = new System.Drawing.Size(304, 20);
			this.inputFileTextBox.TabIndex = 1;
			// 
			// inputFileBrowseButton
			// 
			this.inputFileBrowseButton.Location = new System.Drawing.Point(430, 10);
			this.inputFileBrowseButton.Name = "inputFileBrowseButton";
			this.inputFileBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.inputFileBrowseButton.TabIndex = 2;
			this.inputFileBrowseButton.Text = "Browse...";
			this.inputFileBrowseButton.Click += new System.EventHandler(this.inputFileBrowseButton_Click);
			// 
			// useStyleSheetCheckBox
			// 
			this.useStyleSheetCheckBox.AutoSize = true;
			this.useStyleSheetCheckBox.Location = new System.Drawing.Point(12, 43);
			this.useStyleSheetCheckBox.Name = "useStyleSheetCheckBox";
			this.useStyleSheetCheckBox.Size = new System.Drawing.Size(102, 17);
			this.useStyleSheetCheckBox.TabIndex = 3;
			this.useStyleSheetCheckBox.Text = "Use style sheet";
			this.useStyleSheetCheckBox.CheckedChanged += new System.EventHandler(this.useStyleSheetCheckBox_CheckedChanged);
			// 
			// styleSheetComboBox
			// 
			this.styleSheetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.styleSheetComboBox.FormattingEnabled = true;
			this.styleSheetComboBox.Location = new System.Drawing.Point(120, 41);
			this.styleSheetComboBox.Name = "styleSheetComboBox";
			this.styleSheetComboBox.Size = new System.Drawing.Size(304, 21);
			this.styleSheetComboBox.Sorted = true;
			this.styleSheetComboBox.TabIndex = 4;
			// 
			// styleSheetBrowseButton
			// 
			this.styleSheetBrowseButton.Location = new System.Drawing.Point(430, 39);
			this.styleSheetBrowseButton.Name = "styleSheetBrowseButton";
			this.styleSheetBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.styleSheetBrowseButton.TabIndex = 5;
			this.styleSheetBrowseButton.Text = "Browse...";
			this.styleSheetBrowseButton.Click += new System.EventHandler(this.styleSheetBrowseButton_Click);
			// 
			// outputFileLabel
			// 
			this.outputFileLabel.AutoSize = true;
			this.outputFileLabel.Location = new System.Drawing.Point(12, 73);
			this.outputFileLabel.Name = "outputFileLabel";
			this.outputFileLabel.Size = new System.Drawing.Size(58, 13);
			this.outputFileLabel.TabIndex = 6;
			this.outputFileLabel.Text = "Output file:";
			// 
			// outputFileTextBox
			// 
			this.outputFileTextBox.Location = new System.Drawing.Point(120, 70);
			this.outputFileTextBox.Name = "outputFileTextBox";
			this.outputFileTextBox.Size = new System.Drawing.Size(304, 20);
			this.outputFileTextBox.TabIndex = 7;
			// 
			// outputFileBrowseButton
			// 
			this.outputFileBrowseButton.Location = new System.Drawing.Point(430, 68);
			this.outputFileBrowseButton.Name = "outputFileBrowseButton";
			this.outputFileBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.outputFileBrowseButton.TabIndex = 8;
			this.outputFileBrowseButton.Text = "Browse...";
			this.outputFileBrowseButton.Click += new System.EventHandler(this.outputFileBrowseButton_Click);
			// 
			// openFileCheckBox
			// 
			this.openFileCheckBox.AutoSize = true;
			this.openFileCheckBox.Location = new System.Drawing.Point(12, 101);
			this.openFileCheckBox.Name = "openFileCheckBox";
			this.openFileCheckBox.Size = new System.Drawing.Size(125, 17);
			this.openFileCheckBox.TabIndex = 9;
			this.openFileCheckBox.Text = "Open file when done";
			// 
			// convertButton
			// 
			this.convertButton.Location = new System.Drawing.Point(349, 97);
			this.convertButton.Name = "convertButton";
			this.convertButton.Size = new System.Drawing.Size(75, 23);
			this.convertButton.TabIndex = 10;
			this.convertButton.Text = "Convert";
			this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
			// 
			// stopButton
			// 
			this.stopButton.Enabled = false;
			this.stopButton.Location = new System.Drawing.Point(430, 97);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(75, 23);
			this.stopButton.TabIndex = 11;
			this.stopButton.Text = "Stop";
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// conversionProgressBar
			// 
			this.conversionProgressBar.Location = new System.Drawing.Point(12, 128);
			this.conversionProgressBar.Name = "conversionProgressBar";
			this.conversionProgressBar.Size = new System.Drawing.Size(493, 20);
			this.conversionProgressBar.TabIndex = 12;
			// 
			// resultsTextBox
			// 
			this.resultsTextBox.Location = new System.Drawing.Point(12, 154);
			this.resultsTextBox.Multiline = true;
			this.resultsTextBox.Name = "resultsTextBox";
			this.resultsTextBox.ReadOnly = true;
			this.resultsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.resultsTextBox.Size = new System.Drawing.Size(493, 234);
			this.resultsTextBox.TabIndex = 13;
			// 
			// conversionWorker
			// 
			this.conversionWorker.WorkerReportsProgress = true;
			this.conversionWorker.WorkerSupportsCancellation = true;
			this.conversionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.conversionWorker_DoWork);
			this.conversionWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.conversionWorker_ProgressChanged);
			this.conversionWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.conversionWorker_RunWorkerCompleted);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(517, 400);
			this.Controls.Add(this.resultsTextBox);
			this.Controls.Add(this.conversionProgressBar);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.convertButton);
			this.Controls.Add(this.openFileCheckBox);
			this.Controls.Add(this.outputFileBrowseButton);
			this.Controls.Add(this.outputFileTextBox);
			this.Controls.Add(this.outputFileLabel);
			this.Controls.Add(this.styleSheetBrowseButton);
			this.Controls.Add(this.styleSheetComboBox);
			this.Controls.Add(this.useStyleSheetCheckBox);
			this.Controls.Add(this.inputFileBrowseButton);
			this.Controls.Add(this.inputFileTextBox);
			this.Controls.Add(this.inputFileLabel);
			this.Name = "MainForm";
			this.Text = "JXL Style Sheet File Converter";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label inputFileLabel;
		internal System.Windows.Forms.TextBox inputFileTextBox;
		private System.Windows.Forms.Button inputFileBrowseButton;
		internal System.Windows.Forms.CheckBox useStyleSheetCheckBox;
		internal System.Windows.Forms.ComboBox styleSheetComboBox;
		private System.Windows.Forms.Button styleSheetBrowseButton;
		private System.Windows.Forms.Label outputFileLabel;
		internal System.Windows.Forms.TextBox outputFileTextBox;
		private System.Windows.Forms.Button outputFileBrowseButton;
		internal System.Windows.Forms.CheckBox openFileCheckBox;
		internal System.Windows.Forms.Button convertButton;
		internal System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.ProgressBar conversionProgressBar;
		internal System.Windows.Forms.TextBox resultsTextBox;
		private System.ComponentModel.BackgroundWorker conversionWorker;
	}
}
