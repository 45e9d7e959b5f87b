using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CydeVex
{
	/// <summary>
	/// Helper class to handle marshalling around IntPtrs when doing DLL calls.
	/// </summary>
	public class IntPointer
	{
		// internal variables

		// Hold onto if this pointer was allocated.
		private bool marshallAlloced;

		// Hold onto the pointer.
		public IntPtr ptr;

		/// <summary>
		/// Default constructor, create a pointer turned off.
		/// </summary>
		public IntPointer()
		{
			// Nothing is owned, so Free and the finalizer leave ptr untouched.
			ptr = IntPtr.Zero;
			marshallAlloced = false;
		}

		/// <summary>
		/// Constructor to use a pointer.
		/// </summary>
		/// <param name="ptrToCopy"></param>
		public IntPointer(IntPtr ptrToCopy)
		{
			// Wraps a pointer without taking ownership; Free will not release it.
			ptr = ptrToCopy;
			marshallAlloced = false;
		}

		/// <summary>
		/// Constructor to create the pointer from a string for passing in a pinvoke
		/// </summary>
		/// <param name="stringToMarshall"></param>
		public IntPointer(string stringToMarshall)
		{
			// marshallAlloced is set by the call, so the finalizer frees this buffer; the caller
			// must keep the object alive while native code uses ptr.
			MarshallFromStringToWchar(stringToMarshall);
		}

		/// <summary>
		/// Destructor, just releases things.
		/// </summary>
		~IntPointer()
		{
			Free();
		}

		/// <summary>
		/// Add an offset to the pointer, helps when moving around an array of pointer values.
		/// </summary>
		/// <param name="offset"></param>
		public void AddToPointer(
			int offset
			)
		{
			// make a new pointer
			ptr = new IntPtr(ptr.ToInt64() + offset);
		}

		/// <summary>
		/// Marshall a string to a wide char.
		/// </summary>
		/// <param name="stringToMarshall"></param>
		public void MarshallFromStringToWchar(
			string stringToMarshall
			)
		{
			// Releases any earlier buffer first so reusing one instance does not leak the previous
			// allocation.
			Free();

			int offset = 0;

			// allocate a new buffer
			ptr = Marshal.AllocHGlobal(
				(stringToMarshall.Length * 2) + 2
				);

			// move from the string to the pointer
			Marshal.Copy(
				stringToMarshall.ToCharArray(),
				0,
				ptr,
				stringToMarshall.Length
				);

			// move the position along to the '\0' character
			offset += stringToMarshall.Length * 2;

			// set the terminator
			Marshal.WriteByte(
				new IntPtr(ptr.ToInt64() + offset++),
				(byte)'\0'
				);
			// Two zero bytes form the single UTF-16 terminator; the buffer holds Length*2 + 2
			// bytes, e.g. "ab" needs 6.
			Marshal.WriteByte(
				new IntPtr(ptr.ToInt64() + offset++),
				(byte)'\0'
				);

			// say that we allocated it.
			marshallAlloced = true;
		}

		/// <summary>
		/// If the memory was allocated internally then Release it.
		/// </summary>
		public void Free()
		{
			// if this has been allocated, then clear it out.
			if (marshallAlloced && ptr != IntPtr.Zero)
			{
				// Only memory this instance allocated is released; wrapped pointers from native
				// code are left to their owner.
				Marshal.FreeHGlobal(ptr);
				marshallAlloced = false;
				ptr = System.IntPtr.Zero;
			}
		}

		/// <summary>
		/// Marshall from a wide char list of strings (stored as a double '\0' terminated array of strings)
		/// </summary>
		/// <param name="stringList"></param>
		public void MarshallFromWcharToStringList(
			List<string> stringList
			)
		{
			// if there's nothing to marshall, then sod off.
			if (this.ptr == IntPtr.Zero)
				return;

			//get a pointer to move through
			IntPointer strings = new IntPointer(this.ptr);

			// get each string until we get a single 'double-null' (no chars before the \0's)
			while(true)	
			{
				// Marshall the string and see if there's anything there.
				string tmpString = Marshal.PtrToStringUni(strings.ptr);

				// An empty string means two consecutive terminators, which ends the double-null
				// list.
				if (tmpString.Length == 0)
					break;
			
				// Otherwise, add it into the list.
				stringList.Add(tmpString);

				// move where the pointer is to the next string.
				strings.AddToPointer((tmpString.Length + 1) * 2);
			}
		}

		/// <summary>
		/// Reads an array of string pointers, IntPtr.Size apart, stopping at the first null entry.
		/// </summary>
		public void MarshallFromWcharPtrToStringList(
			List<string> stringList
			)
		{
			// if there's nothing to marshall, then sod off.
			if (this.ptr == IntPtr.Zero)
				return;

			//get a pointer to move through
			int i = 0;

			while(true) 
			{
				// The entries are wide strings; PtrToStringUni returns null for a null pointer,
				// which is how the terminating entry is detected.
				string tmpString = Marshal.PtrToStringUni(Marshal.ReadIntPtr(this.ptr, IntPtr.Size * i));

				if (tmpString == null)
					break;

				stringList.Add(tmpString);

				i++;
			}
		}


	}
}
