/*
 * Tests the library's loading and how its wide strings and the progress message are read into .NET
 * strings. Each test builds its own unmanaged memory with Marshal and frees it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace CydeVex.Tests
{
	/// <summary>
	/// The library's loading and the marshalling of its strings.
	/// </summary>
	public class InteropTests
	{
		[Fact]
		public void LoadFromTheOutputFolderSetsThePathAndAFolderWithoutTheLibraryThrows()
		{
			string outputFolder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);

			// A folder that holds the library sets JxlDllPath to the library's full path there.
			JxlConvertDll.Load(outputFolder);
			Assert.Equal(Path.Combine(outputFolder, "TdsConvertJXLU.dll"), JxlConvertDll.JxlDllPath);

			// The temp folder has no library, so Load throws and JxlDllPath is left empty.
			Assert.Throws<Exception>(() => JxlConvertDll.Load(Path.GetTempPath()));
			Assert.Equal("", JxlConvertDll.JxlDllPath);
			// Loading again restores the library for the calls that follow.
			JxlConvertDll.Load(outputFolder);
		}

		[Fact]
		public void WideStringsAreReadAsADoubleNullListAndAsAPointerArray()
		{
			// a string marshalled for a call reads back whole
			IntPointer single = new IntPointer("ab");
			Assert.Equal("ab", Marshal.PtrToStringUni(single.ptr));
			single.Free();

			// StringToHGlobalUni adds one more null after the string, so memory ends with two
			// nulls, which end the list.
			IntPtr doubleNull = Marshal.StringToHGlobalUni("ab\0c\0");
			List<string> list = new List<string>();
			new IntPointer(doubleNull).MarshallFromWcharToStringList(list);
			Assert.Equal(new[] { "ab", "c" }, list);

			IntPtr[] strings = { Marshal.StringToHGlobalUni("ab"), Marshal.StringToHGlobalUni("c") };
			// Three pointer slots: the two strings, then a zero pointer that ends the list.
			IntPtr array = Marshal.AllocHGlobal(IntPtr.Size * 3);
			Marshal.WriteIntPtr(array, 0, strings[0]);
			Marshal.WriteIntPtr(array, IntPtr.Size, strings[1]);
			Marshal.WriteIntPtr(array, IntPtr.Size * 2, IntPtr.Zero);
			list.Clear();
			new IntPointer(array).MarshallFromWcharPtrToStringList(list);
			Assert.Equal(new[] { "ab", "c" }, list);

			Marshal.FreeHGlobal(doubleNull);
			Marshal.FreeHGlobal(array);
			Array.ForEach(strings, Marshal.FreeHGlobal);
		}

		[Fact]
		public void ANullMessageGivesAnEmptyText()
		{
			// A zero message pointer reads as an empty message.
			Assert.Equal("", new ConversionProgressState(0, 0, IntPtr.Zero).message);
		}
	}
}
