using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

using System.IO;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Methods to handle <see cref="Metafile">Metafiles (System.Drawing.Imaging.Metafile)</see>.
	/// </summary>
	static class MetafileLib
	{
		/// <summary>
		/// The enumeration callback is static, so the source metafile is held in a static field
		/// only while enumeration runs. For this reason concurrent calls are not supported.
		/// </summary>
		private static Metafile m_EnumMetafile;
		/// <summary>
		/// Kept in a static field so the delegate passed to native enumeration stays alive while
		/// the callback runs.
		/// </summary>
		private static Graphics.EnumerateMetafileProc m_EnumCallbackDelegate;

		// Clipboard methods.
		[DllImport("user32.dll", SetLastError=true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool OpenClipboard(IntPtr hWndNewOwner);
	
		[DllImport("user32.dll", SetLastError=true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool EmptyClipboard();
	
		[DllImport("user32.dll", SetLastError = true)]
		static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
	
		[DllImport("user32.dll", SetLastError=true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool CloseClipboard();

		[DllImport("gdi32.dll")]
		static extern int DeleteEnhMetaFile(IntPtr hemf);

		[DllImport("gdi32.dll")]
		static extern int DeleteMetaFile(IntPtr hMF);

		// Retrieve data from a WMF/EMF ...
		[DllImport("gdi32.dll")]
		static extern int GetEnhMetaFileBits(IntPtr hemf, int cbBuffer, byte [] lpbBuffer);
		[DllImport("gdi32.dll")]
		static extern int GetEnhMetaFileBits(int hemf, int cbBuffer, byte [] lpbBuffer);

		[DllImport("gdi32.dll")]
		static extern int GetMetaFileBitsEx(IntPtr hmf, int nSize, byte[] lpData);

		[DllImport("gdi32.dll")]
		static extern int GetWinMetaFileBits(IntPtr hemf, int cbData16, byte[] pData16, int iMapMode, IntPtr hdcRef);

		// Convert WMF/EMF data to a metafile handle ...
		/// <summary>
		/// Builds a memory metafile from given bytes.
		/// </summary>
		/// <param name="cbBuffer">Size of given bytes in bytes.</param>
		/// <param name="lpbBuffer">Bytes containing the metafile.</param>
		/// <returns>Returns a handle to the created 'system' metafile.</returns>
		[DllImport("gdi32.dll")]
		static extern IntPtr SetWinMetaFileBits(int cbBuffer, byte [] lpbBuffer, IntPtr hdcRef, ref METAFILEPICT lpmfp);

		[DllImport("gdi32.dll")]
		static extern IntPtr SetWinMetaFileBits(int cbBuffer, byte [] lpbBuffer, IntPtr hdcRef, IntPtr hNULL);

		[DllImport("gdi32.dll")]
		static extern IntPtr SetMetaFileBitsEx(int nSize, byte[] lpData);

		// Create an EMF ...
		[DllImport("gdi32.dll")]
		static extern IntPtr CreateEnhMetaFile(IntPtr hdcRef, String lpFileName, ref RECT lpRect, String lpDescription);
		[DllImport("gdi32.dll")]
		static extern int PlayEnhMetaFile(IntPtr hdc, IntPtr hEMF, ref RECT lpRect);

		// After this call the handle hEMF is not valid anymore.
		[DllImport("gdi32.dll")]
		static extern IntPtr CloseEnhMetaFile(IntPtr hdc);
		[DllImport("gdi32.dll")]
		static extern int CopyEnhMetaFile(IntPtr hEMF, String lpszFile);	// EMF to FILE and return HEMF.
		[DllImport("gdi32.dll")]
		static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);	// EMF to EMF and return HEMF (HANDLE).

		/// <summary>
		/// Copies a Metafile to the windows clipboard.
		/// </summary>
		/// <param name="hWnd">Owner Window handle</param>
		/// <param name="metafile">Metafile to copy.</param>
		/// <returns>True if success.</returns>
		public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile metafile)
		{
			bool success = false;

			// Get enhanced metafile handle.
			IntPtr hEmf = metafile.GetHenhmetafile();
			// GetHenhmetafile leaves the Metafile object unusable afterward, so the caller's
			// metafile cannot be drawn again after this call.
			if (!hEmf.Equals(new IntPtr(0)))
			{
				// A copy of the EMF is made before putting on the clipboard 
				// because the clipboard will become the owner of the handle
				// and its lifetime will no longer be under our control.
				IntPtr hEmfClipboard = CopyEnhMetaFile(hEmf, IntPtr.Zero);
				if (!hEmfClipboard.Equals(new IntPtr(0)))
				{
					if (OpenClipboard(hWnd))
					{
						if (EmptyClipboard())
						{
							// Copy to clipboard.
							IntPtr hRes = SetClipboardData(14 /* CF_ENHMETAFILE */, hEmfClipboard);
							// SetClipboardData returns the handle on success. After a successful
							// call the clipboard owns the copy, so it is not deleted here.
							success = hRes.Equals(hEmfClipboard);
							CloseClipboard();
						}
					}
				}
				// Only the source handle is released. The clipboard copy stays alive for the
				// clipboard.
				DeleteEnhMetaFile(hEmf);
			}
			return success;
		}

		/// <summary>
		/// Creates a Metafile from a byte array.
		/// </summary>
		/// <param name="metafileBytes">Bytes containing the metafile.</param>
		/// <param name="isPlaceableWmfByteArray">True if the bytes hold a placeable Wmf.</param>
		/// <param name="errInfo">Returns error info, if exception happens.</param>
		/// <returns>Returns the created Metafile or null.</returns>
		public static Metafile CreateMetafileFromByteArray(byte[] metafileBytes, bool isPlaceableWmfByteArray, ErrorInfo errInfo)
		{
			Metafile metafile = null;
			try
			{
				if (isPlaceableWmfByteArray)
				{
					// Create temporary file from placeable Wmf bytes!
					// Because memory stream is not accepted for metafile in case of placeable Wmf.
					string tempFileSpec = GenLib.TempPath("TempMetafile" + Guid.NewGuid().ToString("N") + ".wmf");
					if (File.Exists(tempFileSpec))
					{
						File.Delete(tempFileSpec);
					}
					FileStream fileStream = File.Open(tempFileSpec, FileMode.Create);
					BinaryWriter writer = new BinaryWriter(fileStream);
					writer.Write(metafileBytes);
					writer.Close();
					fileStream.Close();

					// The Metafile reads from the file path, so the writer and stream are closed
					// before this line so the data is flushed.
					metafile = new Metafile(tempFileSpec);
				}
				else
				{
					MemoryStream metafileMemoryStream = new MemoryStream(metafileBytes);
					// A stream built over a byte array already starts at position 0. This seek
					// only states that explicitly.
					metafileMemoryStream.Seek(0, SeekOrigin.Begin);
					metafile = new Metafile(metafileMemoryStream);
				}
			}
			catch(Exception exc)
			{
				if (errInfo != null)
				{
					errInfo.AddException(exc);
				}
				metafile = null;
			}
			return metafile;
		}

		/// <summary>
		/// Creates a byte array with metafile info from a Metafile.
		/// </summary>
		/// <param name="placeableWmfSettings">filled if placeable Wmf is to create. E.g.: "Left=... Top=... Right=... Bottom=... InchMF=..."; "" if ordinary Wmf (with Header) is to create.</param>
		/// <param name="errInfo">Returns error info, if exception happens.</param>
		/// <returns>Returns 'Wmf'-byte array or 'EMF'-byte array.</returns>
		public static byte[] CreateByteArrayFromMetafile(Metafile metafile, string placeableWmfSettings, ErrorInfo errInfo)
		{
			MetafileHeader midiHeader = metafile.GetMetafileHeader();

			// The handle is taken from a clone, because GetHenhmetafile makes its source unusable
			// and the caller's metafile must stay valid.
			Metafile tempMetafile = (Metafile)metafile.Clone();
			IntPtr hEmf = IntPtr.Zero;

			try
			{
				hEmf = tempMetafile.GetHenhmetafile();
				if (hEmf.Equals(IntPtr.Zero))
				{
					if (errInfo != null)
					{
						errInfo.AddError("Cannot get enhanced metafile handle.");
					}
					return null;
				}

				// A non-empty setting string selects WMF output with a placeable header in front.
				// An empty string selects raw EMF bytes, and a null string throws before the try.
				if (placeableWmfSettings.Length > 0)
				{
					// Create bytes of placeable Wmf header.
					byte[] placeableHeaderBytes = MetafileLib.GetPlaceableMetafileHeaderBytes(placeableWmfSettings, errInfo);
					if (placeableHeaderBytes == null)
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot get placeable metafile header bytes.");
						}
						return null;
					}

					// Determine buffer size for windows metafile.
					// 8 = MM_ANISOTROPIC.
					int metafileSize = GetWinMetaFileBits(hEmf, 0, null, 8, IntPtr.Zero);
					if (metafileSize <= 0)
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot get size of placeable windows metafile bytes.");
						}
						return null;
					}

					// Allocate buffer bytes for windows metafile.
					byte[] metafileBytes = new byte[metafileSize];

					// Get windows metafile bytes.
					if (0 == GetWinMetaFileBits(hEmf, metafileBytes.Length, metafileBytes, 8, IntPtr.Zero))
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot get bytes of placeable windows metafile.");
						}
						return null;
					}

					// The result is the 22-byte placeable header followed directly by the metafile
					// bytes.
					byte[] tempBuffer = new byte[placeableHeaderBytes.Length + metafileBytes.Length];
					Array.Copy(placeableHeaderBytes, 0, tempBuffer, 0, placeableHeaderBytes.Length);
					Array.Copy(metafileBytes, 0, tempBuffer, placeableHeaderBytes.Length, metafileBytes.Length);

					return tempBuffer;
				}
				else
				{
					// Determine buffer size for enhanced metafile.
					int metafileSize = GetEnhMetaFileBits(hEmf, 0, null);
					if (metafileSize <= 0)
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot get size of enhanced metafile bytes.");
						}
						return null;
					}

					// Allocate buffer for enhanced metafile.
					byte[] metafileBytes = new byte[metafileSize];

					// Get buffer.
					if (GetEnhMetaFileBits(hEmf, metafileBytes.Length, metafileBytes) == 0)
					{
						if (errInfo != null)
						{
							errInfo.AddError("Cannot get bytes of enhanced metafile.");
						}
						return null;
					}
					return metafileBytes;
				}
			}
			catch (Exception exc)
			{
				if (errInfo != null)
				{
					errInfo.AddException(exc);
				}
				return null;
			}
			finally
			{
				// The handle is deleted here on every path, including early returns, and the clone
				// is disposed after it.
				if (tempMetafile != null)
				{
					if (!hEmf.Equals(IntPtr.Zero))
					{
						DeleteEnhMetaFile(hEmf);
					}
					tempMetafile.Dispose();
				}
			}
		}
		/// <summary>
		/// Creates bytes for a placeable Wmf header.
		/// </summary>
		/// <param name="placeableWmfSettings">E.g.: "Left=... Top=... Right=... Bottom=... InchMF=..."</param>
		public static byte[] GetPlaceableMetafileHeaderBytes(string placeableWmfSettings, ErrorInfo errInfo)
		{
			Int32 left   = ListLib.GetValS(placeableWmfSettings, "Left",   0);
			Int32 top    = ListLib.GetValS(placeableWmfSettings, "Top",    0);
			Int32 right  = ListLib.GetValS(placeableWmfSettings, "Right",  0);
			Int32 bottom = ListLib.GetValS(placeableWmfSettings, "Bottom", 0);
			Int32 inchMF = ListLib.GetValS(placeableWmfSettings, "InchMF", 0);

			// A zero-width or zero-height box, or a non-positive units-per-inch value, cannot form
			// a header, so null is returned.
			if (right == left || bottom == top || inchMF <= 0)
			{
				return null;
			}
			try
			{
				// Initialize structure to zeros.
				PLACEABLEMETAFILEHEADER wmfPlaceableHeader = new PLACEABLEMETAFILEHEADER();

				wmfPlaceableHeader.Key            = 0x9AC6CDD7;  
				wmfPlaceableHeader.hMF            = 0;  
				// The bounds are cut to Int16, so values outside -32768 to 32767 wrap.
				wmfPlaceableHeader.bbox.Left      = (Int16)left;  
				wmfPlaceableHeader.bbox.Top       = (Int16)top;  
				wmfPlaceableHeader.bbox.Right     = (Int16)right;  
				wmfPlaceableHeader.bbox.Bottom    = (Int16)bottom;  
				wmfPlaceableHeader.inch           = (Int16)inchMF;  
				wmfPlaceableHeader.reserved       = 0;  
				wmfPlaceableHeader.checksum       = 0;  

				byte[] buffer = pStructureToByteArray(wmfPlaceableHeader);

				// Calc checksum.
				short sum = 0;
				// The checksum is the XOR of the first 10 16-bit words, which are the 20 bytes
				// before the checksum field. The checksum is still 0 at this point, so it adds
				// nothing to the sum. The struct is serialized again afterward so the stored
				// checksum appears in the output.
				for (int wordInd = 0; wordInd < 10; wordInd++)  
				{  
					sum ^= BitConverter.ToInt16(buffer, wordInd * 2);
				}
				// Store checksum.
				wmfPlaceableHeader.checksum = sum;

				// Update buffer.
				buffer = pStructureToByteArray(wmfPlaceableHeader);

				return buffer;
			}
			catch (Exception exc)
			{
				if (errInfo != null)
				{
					errInfo.AddException(exc);
				}
				return null;
			}
		}
		public static bool ConvertPlaceableWmf2Emf(string wmfFileSpec, string emfFileSpec, ref string errMsg)
		{
			try
			{
				FileStream fs = System.IO.File.OpenRead(wmfFileSpec); 
				PLACEABLEMETAFILEHEADER hdx = pReadStruct<PLACEABLEMETAFILEHEADER>(fs);
				if (hdx.Key != 0x9AC6CDD7) 
				{
					fs.Close();
					errMsg = string.Format("File {0} is not a placeable Windows Metafile", wmfFileSpec);
					return false;
				}
				// Reading this header only moves the stream forward. The seek below puts the
				// position back to byte 22 anyway.
				METAHEADER hd = pReadStruct<METAHEADER>(fs);
				// The placeable header is 22 bytes, so everything after it is the plain WMF data.
				long metaLen = fs.Length - 22;
				fs.Seek(22, SeekOrigin.Begin);
				byte[] metaBytes = new byte[metaLen];
				fs.Read(metaBytes, 0, metaBytes.Length);
				fs.Close();
				IntPtr hWMF = SetMetaFileBitsEx(metaBytes.Length, metaBytes);
				if (hWMF == IntPtr.Zero)
				{
					errMsg = "SetMetaFileBitsEx(metaBytes.Length, metaBytes) failed.";
					return false;
				}
				int n = GetMetaFileBitsEx(hWMF, 0, null);
				byte[] wmfBytes = new byte[n];
				int r1 = GetMetaFileBitsEx(hWMF, wmfBytes.Length, wmfBytes);
				if (r1 == 0)
				{ 
					DeleteMetaFile(hWMF);
					errMsg = "GetMetaFileBitsEx(hWMF, wmfBytes.Length, wmfBytes) failed.";
					return false;
				}
				Graphics grfx = Graphics.FromHwnd(IntPtr.Zero);
				IntPtr hdc = grfx.GetHdc();
				RECT rectf = new RECT();
				// The bbox values are scaled by 100 to get the frame rectangle used for playback.
				rectf.Left   = hdx.bbox.Left * 100;
				rectf.Top    = hdx.bbox.Top * 100;
				rectf.Right  = hdx.bbox.Right * 100;
				rectf.Bottom = hdx.bbox.Bottom * 100;
				// With no METAFILEPICT given, the conversion uses the reference DC for sizing.
				IntPtr hemf = SetWinMetaFileBits(wmfBytes.Length, wmfBytes, hdc, IntPtr.Zero);
				PlayEnhMetaFile(hdc, hemf, ref rectf);
				grfx.ReleaseHdc(hdc);
				grfx.Dispose();
				// Writes the enhanced metafile to emfFileSpec. The returned copy handle is not
				// kept.
				CopyEnhMetaFile(hemf, emfFileSpec);
				DeleteEnhMetaFile(hemf);
				DeleteMetaFile(hWMF);
				return true;
			}
			catch(Exception exc)
			{
				errMsg = exc.Message;
				return false;
			}
		}
		private static T pReadStruct<T> (System.IO.Stream stream) where T: struct
		{
			int n = Marshal.SizeOf(typeof(T));
			byte[] buff = new byte[n];
			// This assumes the stream delivers the full struct size in a single Read.
			stream.Read(buff, 0, n);
			return (T) pDeserializeByteArray(buff, typeof(T));
		}
		private static object pDeserializeByteArray(byte[] rawData, Type anyType)
		{
			object obj;

			int rawsize = Marshal.SizeOf(anyType);
			// A buffer shorter than the struct gives null. pReadStruct then fails when it unboxes
			// that null to a value type.
			if (rawsize > rawData.Length)
			{
				return null;
			}
			IntPtr buffer = Marshal.AllocHGlobal(rawsize);
			Marshal.Copy(rawData, 0, buffer, rawsize);
			obj = Marshal.PtrToStructure(buffer, anyType);
			Marshal.FreeHGlobal(buffer);
			return obj;
		}
		private static byte[] pStructureToByteArray(object obj)
		{
			int len = Marshal.SizeOf(obj);

			byte[] arr = new byte[len];

			IntPtr ptr = Marshal.AllocHGlobal(len);

			// The true argument frees a target block that was just allocated and not yet
			// initialized.
			Marshal.StructureToPtr(obj, ptr, true);

			Marshal.Copy(ptr, arr, 0, len);

			Marshal.FreeHGlobal(ptr);

			return arr;
		}
		public static string MkMetafileInfoString(Metafile metafile)
		{
			MetafileHeader metafileHeader = metafile.GetMetafileHeader();

			StringBuilder strBuf = new StringBuilder();

			strBuf.AppendFormat("Metafile Properties:\n");
			strBuf.AppendFormat("Size = {0}\n", metafile.Size);
			strBuf.AppendFormat("Width = {0}\n", metafile.Width);
			strBuf.AppendFormat("Height = {0}\n", metafile.Height);
			strBuf.AppendFormat("HorizontalResolution = {0}\n", metafile.HorizontalResolution);
			strBuf.AppendFormat("VerticalResolution = {0}\n", metafile.VerticalResolution);
			strBuf.AppendFormat("PhysicalDimension = {0}\n", metafile.PhysicalDimension);
			strBuf.AppendFormat("\n");
			strBuf.AppendFormat("MetafileHeader:\n");
			strBuf.AppendFormat("Type = {0}\n", metafileHeader.Type);
			strBuf.AppendFormat("Version = {0}\n", metafileHeader.Version);
			strBuf.AppendFormat("MetafileSize = {0}\n", metafileHeader.MetafileSize);
			strBuf.AppendFormat("EmfPlusHeaderSize = {0}\n", metafileHeader.EmfPlusHeaderSize);

			// Methods.
			strBuf.AppendFormat("IsWmf = {0}\n", metafileHeader.IsWmf());
			strBuf.AppendFormat("IsWmfPlaceable = {0}\n", metafileHeader.IsWmfPlaceable());
			strBuf.AppendFormat("IsEmf = {0}\n", metafileHeader.IsEmf());
			strBuf.AppendFormat("IsEmfPlus = {0}\n", metafileHeader.IsEmfPlus());
			strBuf.AppendFormat("IsEmfPlusOnly = {0}\n", metafileHeader.IsEmfPlusOnly());
			strBuf.AppendFormat("IsEmfPlusDual = {0}\n", metafileHeader.IsEmfPlusDual());
			strBuf.AppendFormat("IsEmfOrEmfPlus = {0}\n", metafileHeader.IsEmfOrEmfPlus());
			strBuf.AppendFormat("IsDisplay = {0}\n", metafileHeader.IsDisplay());

			// Properties.
			strBuf.AppendFormat("Bounds = {0}\n", metafileHeader.Bounds);
			strBuf.AppendFormat("DpiX = {0}\n", metafileHeader.DpiX);
			strBuf.AppendFormat("DpiY = {0}\n", metafileHeader.DpiY);

			return strBuf.ToString();
		}

		/// <summary>
		/// Creates a Metafile by enumerating a given Metafile.
		/// </summary>
		/// <param name="sourceMetafile"></param>
		/// <returns>Returns the new created Metafile.</returns>
		public static Metafile CreateEnhMetafileEnumerated(Metafile sourceMetafile)
		{
			MetafileHeader metafileHeader = sourceMetafile.GetMetafileHeader();

			EmfType emfType = EmfType.EmfOnly;

			switch(metafileHeader.Type)
			{
					// Andere Typen werden nicht abgeholt duch enum.
				case MetafileType.EmfPlusDual:
					emfType = EmfType.EmfPlusDual;
					break;
				case MetafileType.EmfPlusOnly:
					emfType = EmfType.EmfPlusOnly;
					break;
			}

			// Create target metafile.
			MemoryStream stream = new MemoryStream();
			Graphics gfx = Graphics.FromHwnd(IntPtr.Zero);
			IntPtr handleDC = gfx.GetHdc();
			// The new metafile records into the memory stream and uses the screen DC as reference.
			// The DC is released only after construction.
			Metafile metafile = new Metafile(stream, handleDC, emfType);
			gfx.ReleaseHdc(handleDC);
			gfx.Dispose();

			// Delegate for enumeration.
			m_EnumCallbackDelegate = new Graphics.EnumerateMetafileProc(pEnumCallbackMethod);    

			// Enumertae each element in metafile.
			gfx = System.Drawing.Graphics.FromImage(metafile);
			m_EnumMetafile = sourceMetafile;
			gfx.EnumerateMetafile(
				sourceMetafile, 
				new Point(0,0), 
				m_EnumCallbackDelegate);
			m_EnumMetafile = null;
			gfx.Dispose();

			stream.Close();

			return metafile;
		}

		/// <summary>
		/// Callback method for enumeration.
		/// </summary>
		private static bool pEnumCallbackMethod(EmfPlusRecordType recordType, int iFlags, int iDataSize, IntPtr ipData, PlayRecordCallback prc)
		{
			byte[] dataBytes = null;
			if (iDataSize > 0 && ipData != IntPtr.Zero)
			{
				dataBytes = new byte[iDataSize];
				Marshal.Copy(ipData, dataBytes, 0, iDataSize);
			}

			// Each record is replayed from the source metafile as it is enumerated. It is drawn
			// into the target through gfx, and returning true continues enumeration.
			m_EnumMetafile.PlayRecord(recordType, iFlags, iDataSize, dataBytes);

			return true;
		}
	}
}
