/*
 * Drives MainForm through its buttons. Each test gets its own temp folder, which the constructor
 * creates and Dispose deletes; the constructor also loads the library from the build folder.
 * Convert stores its arguments in Settings.Default before building the form, because the form's
 * Load handler fills the controls from those settings. It then clicks Convert, and Stop if asked,
 * and pumps messages until Convert is enabled again. It returns the results box text, so each test
 * checks messages and the files written.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CydeVex.Properties;
using Xunit;

namespace CydeVex.Tests
{
	/// <summary>
	/// Drives the main window as a user would, on files that each test writes.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public MainFormTests()
		{
			Directory.CreateDirectory(folder);
			JxlConvertDll.Load(Path.GetDirectoryName(typeof(MainForm).Assembly.Location));
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Writes a file into the test's folder; its path.
		/// </summary>
		private string Write(string name, string text)
		{
			string path = Path.Combine(folder, name);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// Opens the window on these settings, presses Convert (and Stop) and waits until Convert
		/// is back; the results box's text.
		/// </summary>
		private string Convert(string input, string styleSheetFile = "", string styleSheetName = "", string output = "", bool stop = false)
		{
			// BackgroundWorker posts ProgressChanged and RunWorkerCompleted to the context current
			// at RunWorkerAsync. Without this they could not run on this thread through DoEvents.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			Settings.Default.mainFormInputFile = input;
			// The style sheet box is ticked only when a style sheet file is given.
			Settings.Default.mainFormUseStyleSheet = styleSheetFile != "";
			Settings.Default.mainFormStyleSheetFile = styleSheetFile;
			Settings.Default.mainFormStyleSheetName = styleSheetName;
			Settings.Default.mainFormOutputFile = output;
			// Keeps a finished file from being opened in another program.
			Settings.Default.mainFormOpenFileCheck = false;
			using (MainForm form = new MainForm())
			{
				// Show raises Load, which copies the settings into the controls.
				form.Show();
				form.convertButton.PerformClick();
				// Stop is clicked at once, while the worker is still converting.
				if (stop)
					form.stopButton.PerformClick();
				// Convert is enabled again by RunWorkerCompleted. It is never disabled when a
				// check fails before the worker starts, so then the loop ends at once. A hang ends
				// after 60 seconds.
				for (DateTime end = DateTime.Now.AddSeconds(60); !form.convertButton.Enabled && DateTime.Now < end; Thread.Sleep(1))
					Application.DoEvents();
				return form.resultsTextBox.Text;
			}
		}

		[Fact]
		public void AJobFileARawFileAndAJobFileWithItsRawFileBecomeJxl()
		{
			// With no survey.raw beside it, the job is converted alone, to survey.jxl.
			string job = Write("survey.job", "P1,100.5,200,10,TREE\n");
			Assert.Contains(string.Format(Resources.resultMessageCreatedJxlFile, Path.Combine(folder, "survey.jxl")), Convert(job));
			Assert.Contains("<Name>P1</Name>", File.ReadAllText(Path.Combine(folder, "survey.jxl")));

			Assert.Contains(string.Format(Resources.convertingType, Resources.rawFileToJxl), Convert(Write("other.raw", "R1,1,2,3\n")));
			Assert.Contains("<Name>R1</Name>", File.ReadAllText(Path.Combine(folder, "other.jxl")));

			// A raw file of the same name next to the job makes the next run convert both.
			Write("survey.raw", "P2,1,2,3\n");
			Assert.Contains(string.Format(Resources.convertingType, Resources.jobRawFilesToJxl), Convert(job));
			string jxl = File.ReadAllText(Path.Combine(folder, "survey.jxl"));
			Assert.Contains("<Name>P1</Name>", jxl);
			Assert.Contains("<Name>P2</Name>", jxl);
		}

		[Fact]
		public void AMissingOrUnknownFileABadLineAndAnEmptyFileAreReported()
		{
			// A missing file fails the form's existence check before the library is called.
			Assert.Contains(Resources.errorYouMustSelectJobJobXmlFile, Convert(Path.Combine(folder, "missing.job")));
			// The library does not know a .txt file, so the form reports its name.
			Assert.Contains(string.Format(Resources.errorUnknownFileType, "notes.txt"), Convert(Write("notes.txt", "P1,1,2,3\n")));

			// The test expects the bad second line in the error list and the good first line still
			// in the JXL.
			string results = Convert(Write("bad.job", "P1,1,2,3\nP2,north,2,3\n"));
			Assert.Contains(Resources.errorList + Environment.NewLine + "line 2: P2,north,2,3", results);
			Assert.Contains("<Name>P1</Name>", File.ReadAllText(Path.Combine(folder, "bad.jxl")));

			// Formatting the error enum gives its name, so the empty file's error reads
			// JXLConversionFileEmpty.
			Assert.Contains(string.Format(Resources.errorFailedToConvertJobToJxlFile, "JXLConversionFileEmpty"), Convert(Write("empty.job", "")));
			Assert.False(File.Exists(Path.Combine(folder, "empty.jxl")));
		}

		[Fact]
		public void StopDuringAConversionLeavesNoJxl()
		{
			// 200000 lines keep the conversion running long enough for Stop to take effect through
			// the callback.
			string job = Write("long.job", string.Concat(System.Linq.Enumerable.Repeat("P1,1,2,3\n", 200000)));
			Assert.Contains(string.Format(Resources.errorFailedToConvertJobToJxlFile, "JXLConversionFail"), Convert(job, stop: true));
			Assert.False(File.Exists(Path.Combine(folder, "long.jxl")));
		}

		/// <summary>
		/// Writes a style sheet that lists the points' names, each after the prefix.
		/// </summary>
		private string WriteStyleSheet(string name, string prefix)
		{
			// A text output that writes the prefix, the Name and ";" for every Point element
			// anywhere in the document.
			return Write(name, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>"
				+ "<xsl:template match=\"/\"><xsl:for-each select=\"//Point\">" + prefix + "<xsl:value-of select=\"Name\"/>;</xsl:for-each></xsl:template></xsl:stylesheet>");
		}

		[Fact]
		public void TheStyleSheetChosenByNameInTheFolderMakesTheOutputOfAJxlOrJobFile()
		{
			string picked = WriteStyleSheet("picked.xsl", "picked:");
			WriteStyleSheet("named.xsl", "named:");
			string output = Path.Combine(folder, "out.txt");

			// The style sheet is looked up by name in the folder of the picked file, so "named"
			// gives "named:A;named:B;".
			Assert.Contains(string.Format(Resources.resultCreatedStyleSheetOutputFile, output),
				Convert(Write("survey.jxl", "<JOBFile><Reductions><Point><Name>A</Name></Point><Point><Name>B</Name></Point></Reductions></JOBFile>"), picked, "named", output));
			Assert.Equal("named:A;named:B;", File.ReadAllText(output));

			// The job becomes field.jxl first, and then the style sheet is applied to that JXL.
			Convert(Write("field.job", "F1,1,2,3\n"), picked, "picked", output);
			Assert.Equal("picked:F1;", File.ReadAllText(output));
		}

		[Fact]
		public void AnXmlFileWithoutStyleSheetOrWithAnInvalidOutputWritesNothing()
		{
			string xml = Write("data.xml", "<JOBFile/>");
			string styleSheet = WriteStyleSheet("list.xsl", "");
			string output = Path.Combine(folder, "out.txt");

			// Without a style sheet file the box is unticked, so an XML input only gives a
			// warning.
			Assert.Contains(Resources.warningXmlFileWithNoStyleSheet, Convert(xml, output: output));
			// "absent" is not in the list, so nothing is selected.
			Assert.Contains(Resources.errorYouMustSelectStyleSheet, Convert(xml, styleSheet, "absent", output));
			// An output path equal to the input path is rejected, so the input is not overwritten.
			Assert.Contains(Resources.errorInvalidStyleSheetOutput, Convert(xml, styleSheet, "list", xml));
			Assert.Contains(Resources.errorInvalidStyleSheetOutput, Convert(xml, styleSheet, "list"));
			Assert.False(File.Exists(output));
			Assert.Equal("<JOBFile/>", File.ReadAllText(xml));

			// The unclosed element makes the transform throw, and the error is reported.
			Assert.Contains(string.Format(Resources.errorUnableToConvertFile, ""), Convert(Write("broken.xml", "<JOBFile>"), styleSheet, "list", output));
		}
	}
}
