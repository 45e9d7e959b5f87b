using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Xsl;
using CydeVex.Properties;
using TelriVia;

namespace CydeVex
{
	/// <summary>
	/// The main window: converts job and raw files to JXL in the background, and applies a style
	/// sheet to a JXL or XML file to write the output file.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// The form of the library's three conversion calls.
		/// </summary>
		private delegate bool ConvertFunction(IntPtr inputFileName, IntPtr jxlFileName, out IntPtr filesCreated, out IntPtr errorList, TelriVia.ConversionCallbackFunction callBackFn);

		/// <summary>
		/// Held while a conversion runs, so the delegate that the library calls back is not
		/// garbage collected.
		/// </summary>
		private TelriVia.ConversionCallbackFunction conversionCallback;

		// what the worker converts, set before it starts
		private ConvertFunction convertFunction;
		private string inputFile;
		private string jxlFile;

		// what the conversion gave, read once the worker has completed
		private bool converted;
		private int conversionError;
		private List<string> createdFiles;
		private List<string> conversionErrors;

		/// <summary>
		/// Creates the window.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds a line to the results box, where every message of the form goes.
		/// </summary>
		private void AddResult(string text)
		{
			resultsTextBox.AppendText(text + Environment.NewLine);
		}

		/// <summary>
		/// Fills the controls from the saved settings.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			Settings settings = Settings.Default;

			inputFileTextBox.Text = settings.mainFormInputFile;
			useStyleSheetCheckBox.Checked = settings.mainFormUseStyleSheet;
			FillStyleSheets(settings.mainFormStyleSheetFile, settings.mainFormStyleSheetName);
			outputFileTextBox.Text = settings.mainFormOutputFile;
			openFileCheckBox.Checked = settings.mainFormOpenFileCheck;
			useStyleSheetCheckBox_CheckedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Saves the controls' values in the settings.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Settings settings = Settings.Default;

			settings.mainFormInputFile = inputFileTextBox.Text;
			settings.mainFormUseStyleSheet = useStyleSheetCheckBox.Checked;
			settings.mainFormStyleSheetName = styleSheetComboBox.Text;
			settings.mainFormOutputFile = outputFileTextBox.Text;
			settings.mainFormOpenFileCheck = openFileCheckBox.Checked;
			settings.Save();
		}

		/// <summary>
		/// Shows the file dialog with the filter; the chosen file, or null when cancelled.
		/// </summary>
		private string Browse(FileDialog dialog, string filter)
		{
			using (dialog)
			{
				dialog.Filter = filter;
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		private void inputFileBrowseButton_Click(object sender, EventArgs e)
		{
			string file = Browse(new OpenFileDialog(), "Job, raw, JXL and XML files|*.job;*.raw;*.jxl;*.xml|All files|*.*");
			if (file != null)
				inputFileTextBox.Text = file;
		}

		private void outputFileBrowseButton_Click(object sender, EventArgs e)
		{
			string file = Browse(new SaveFileDialog(), "All files|*.*");
			if (file != null)
				outputFileTextBox.Text = file;
		}

		/// <summary>
		/// The picked style sheet becomes mainFormStyleSheetFile; its folder's style sheets fill
		/// the drop-down.
		/// </summary>
		private void styleSheetBrowseButton_Click(object sender, EventArgs e)
		{
			string file = Browse(new OpenFileDialog(), "Style sheets (*.xsl)|*.xsl");
			if (file == null)
				return;

			Settings.Default.mainFormStyleSheetFile = file;
			FillStyleSheets(file, Path.GetFileNameWithoutExtension(file));
		}

		/// <summary>
		/// Lists the names of the style sheets in the folder of styleSheetFile and selects
		/// selectedName.
		/// </summary>
		private void FillStyleSheets(string styleSheetFile, string selectedName)
		{
			styleSheetComboBox.Items.Clear();
			string folder = styleSheetFile.Length == 0 ? "" : Path.GetDirectoryName(styleSheetFile);
			if (!Directory.Exists(folder))
				return;

			foreach (string file in Directory.GetFiles(folder, "*.xsl"))
				styleSheetComboBox.Items.Add(Path.GetFileNameWithoutExtension(file));
			styleSheetComboBox.SelectedItem = selectedName;
		}

		/// <summary>
		/// The style sheet and output controls are only used with a style sheet.
		/// </summary>
		private void useStyleSheetCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			bool useStyleSheet = useStyleSheetCheckBox.Checked;

			styleSheetComboBox.Enabled = useStyleSheet;
			styleSheetBrowseButton.Enabled = useStyleSheet;
			outputFileTextBox.Enabled = useStyleSheet;
			outputFileBrowseButton.Enabled = useStyleSheet;
		}

		/// <summary>
		/// Applies the style sheet to a JXL or XML input, or starts converting any other input to
		/// JXL.
		/// </summary>
		private void convertButton_Click(object sender, EventArgs e)
		{
			string input = inputFileTextBox.Text;

			if (input.Length == 0 || !File.Exists(input))
			{
				AddResult(Resources.errorYouMustSelectJobJobXmlFile);
				return;
			}

			string extension = Path.GetExtension(input).ToLowerInvariant();
			if (extension == ".jxl" || extension == ".xml")
			{
				if (!useStyleSheetCheckBox.Checked)
					AddResult(Resources.warningXmlFileWithNoStyleSheet);
				else if (styleSheetComboBox.SelectedIndex < 0)
					AddResult(Resources.errorYouMustSelectStyleSheet);
				else
					ApplyStyleSheet(input);
				return;
			}

			if (useStyleSheetCheckBox.Checked && styleSheetComboBox.SelectedIndex < 0)
			{
				AddResult(Resources.errorYouMustSelectStyleSheet);
				return;
			}

			// the library tells the kind of file
			IntPointer inputPointer = new IntPointer(input);
			enumJxlconverterFileType fileType = (enumJxlconverterFileType)JxlConvertDll.cTdsGetJxlConverterFileType(inputPointer.ptr);
			inputPointer.Free();

			string conversionType;
			switch (fileType)
			{
				case enumJxlconverterFileType.jftJobFile:
				case enumJxlconverterFileType.jftFsJobFile:
					// a raw file of the same name beside the job file goes in too
					if (File.Exists(Path.ChangeExtension(input, ".raw")))
					{
						conversionType = Resources.jobRawFilesToJxl;
						convertFunction = JxlConvertDll.cTdsConvertJobRawToJXL;
					}
					else
					{
						conversionType = Resources.jobFileToJxl;
						convertFunction = JxlConvertDll.cTdsConvertJobToJXL;
					}
					break;
				case enumJxlconverterFileType.jftRawFile:
				case enumJxlconverterFileType.jftFsRawFile:
					conversionType = Resources.rawFileToJxl;
					convertFunction = JxlConvertDll.cTdsConvertRawToJXL;
					break;
				default:
					AddResult(string.Format(Resources.errorUnknownFileType, Path.GetFileName(input)));
					return;
			}

			AddResult(string.Format(Resources.convertingType, conversionType));
			AddResult(Resources.resultMessageBeginConvertToJxl);
			inputFile = input;
			jxlFile = Path.ChangeExtension(input, ".jxl");
			convertButton.Enabled = false;
			stopButton.Enabled = true;
			conversionProgressBar.Value = 0;
			conversionWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Asks the running conversion to stop.
		/// </summary>
		private void stopButton_Click(object sender, EventArgs e)
		{
			conversionWorker.CancelAsync();
		}

		/// <summary>
		/// Runs the conversion call on the worker's thread, then reads and frees its lists.
		/// </summary>
		private void conversionWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			IntPointer input = new IntPointer(inputFile);
			IntPointer jxl = new IntPointer(jxlFile);
			IntPtr filesCreated;
			IntPtr errorList;

			conversionCallback = new TelriVia.ConversionCallbackFunction(ConversionCallback);
			converted = convertFunction(input.ptr, jxl.ptr, out filesCreated, out errorList, conversionCallback);
			conversionError = JxlConvertDll.cTdsGetConvertJXLError();
			conversionCallback = null;
			input.Free();
			jxl.Free();

			createdFiles = new List<string>();
			conversionErrors = new List<string>();
			new IntPointer(filesCreated).MarshallFromWcharToStringList(createdFiles);
			new IntPointer(errorList).MarshallFromWcharPtrToStringList(conversionErrors);
			JxlConvertDll.cTdsFreeAfterFileConvertJXL(filesCreated, errorList);

			// Stop was pressed during the conversion
			e.Cancel = conversionWorker.CancellationPending;
		}

		/// <summary>
		/// Called back by the library from the worker's thread; false asks it to stop.
		/// </summary>
		private bool ConversionCallback(int state, int progress, IntPtr stringMessage)
		{
			conversionWorker.ReportProgress(progress, new ConversionProgressState(state, progress, stringMessage));
			return !conversionWorker.CancellationPending;
		}

		/// <summary>
		/// Shows the conversion's progress and message.
		/// </summary>
		private void conversionWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ConversionProgressState progressState = (ConversionProgressState)e.UserState;

			conversionProgressBar.Value = progressState.progress;
			if (progressState.message.Length > 0)
				AddResult(progressState.message);
		}

		/// <summary>
		/// Reports how the conversion ended, then applies the style sheet to the JXL or opens it.
		/// </summary>
		private void conversionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				AddResult(string.Format(Resources.errorCreatingJxl, e.Error.Message));
			}
			else
			{
				if (converted)
				{
					foreach (string file in createdFiles)
						AddResult(string.Format(Resources.resultMessageCreatedJxlFile, file));
					if (e.Cancelled)
						AddResult(Resources.errorFailedToStopConversion);
				}
				else
				{
					AddResult(string.Format(Resources.errorFailedToConvertJobToJxlFile, (enumJXLConversionError)conversionError));
				}

				if (conversionErrors.Count > 0)
				{
					AddResult(Resources.errorList);
					foreach (string error in conversionErrors)
						AddResult(error);
				}

				if (converted)
				{
					if (useStyleSheetCheckBox.Checked)
						ApplyStyleSheet(jxlFile);
					else
						OpenWhenDone(jxlFile);
				}
			}

			stopButton.Enabled = false;
			convertButton.Enabled = true;
		}

		/// <summary>
		/// Applies the chosen style sheet to the XML file, writing the output file, and opens the
		/// output when asked to.
		/// </summary>
		private void ApplyStyleSheet(string xmlFile)
		{
			string outputFile = outputFileTextBox.Text;

			if (outputFile.Length == 0 || string.Equals(Path.GetFullPath(outputFile), Path.GetFullPath(xmlFile), StringComparison.OrdinalIgnoreCase))
			{
				AddResult(Resources.errorInvalidStyleSheetOutput);
				return;
			}

			AddResult(Resources.resultMessageBeginApplyXmlMessage);
			try
			{
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(Path.Combine(Path.GetDirectoryName(Settings.Default.mainFormStyleSheetFile), styleSheetComboBox.SelectedItem + ".xsl"));
				transform.Transform(xmlFile, outputFile);
			}
			catch (Exception ex)
			{
				AddResult(string.Format(Resources.errorUnableToConvertFile, ex.Message));
				return;
			}
			AddResult(string.Format(Resources.resultCreatedStyleSheetOutputFile, outputFile));
			OpenWhenDone(outputFile);
		}

		/// <summary>
		/// Opens the file when "open file when done" is ticked.
		/// </summary>
		private void OpenWhenDone(string file)
		{
			if (!openFileCheckBox.Checked)
				return;

			try
			{
				Process.Start(file);
			}
			catch (Exception ex)
			{
				AddResult(ex.Message);
			}
		}
	}
}
