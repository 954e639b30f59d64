using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using System.Net;

namespace Utility.Passviewer
{
	/// <summary>
	/// Checks the installed Passviewer version, downloads and unpacks a newer one when needed, then
	/// starts it and waits for its answer through a named shared memory block.
	/// </summary>
	public static class Passviewer
	{
		#region nome file per verificare le versioni del passviewer
		/// <summary>
		/// Holds the version last unpacked into the assistenza folder. It is compared as exact text
		/// with the server's version.
		/// </summary>
		const string NomeFileVerPasscom = "VerPasscom.dat";
		#endregion

		#region definizioni gestione passviewer
		public const int SECURITY_DESCRIPTOR_REVISION = 1;

		[DllImport("advapi32", SetLastError = true)]
		static extern bool InitializeSecurityDescriptor(IntPtr pSecurityDescriptor, Int32 dwRevision);

		[DllImport("advapi32", SetLastError = true)]
		static extern bool SetSecurityDescriptorDacl(IntPtr pSecurityDescriptor, bool bDaclPresent, IntPtr pDacl, bool bDaclDefaulted);

		[StructLayout(LayoutKind.Sequential)]
		private struct SECURITY_DESCRIPTOR
		{
			public byte revision;
			public byte size;
			public short control;
			public IntPtr owner;
			public IntPtr group;
			public IntPtr sacl;
			public IntPtr dacl;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct SECURITY_ATTRIBUTES
		{
			public int nLength;
			public IntPtr lpSecurityDescriptor;
			public int bInheritHandle;
		}

		/// <summary>
		/// Memory Mapped Files:
		/// http://msdn.microsoft.com/en-us/library/c5b8kytz(v=vs.80).aspx
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr CreateFileMappingW(IntPtr hFile, IntPtr lpFileMappingAttributes, FileMapProtection flProtect, uint dwMaximumSizeHigh, int dwMaximumSizeLow, Byte[] lpName);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, FileMapAccess dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

		/// <summary>Opens a named file mapping object.</summary>
		/// <param name="dwDesiredAccess">The access to the file mapping object. This access is checked against any security descriptor on the target file mapping object.</param>
		/// <param name="bInheritHandle">If this parameter is TRUE, a process created by the CreateProcess function can inherit the handle; otherwise, the handle cannot be inherited.</param>
		/// <param name="lpName">The name of the file mapping object to be opened.</param>
		/// <returns>If the function succeeds, the return value is an open handle to the specified file mapping object.</returns>
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern IntPtr OpenFileMapping(FileMapAccess dwDesiredAccess, bool bInheritHandle, string lpName);

		#region UnmapViewOfFile
		[DllImport("Kernel32.dll",
			EntryPoint = "UnmapViewOfFile",
			CharSet = CharSet.Unicode,
			SetLastError = true)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
		#endregion

		/// <summary>
		/// access protection value
		/// PAGE_READONLY 0x02
		/// PAGE_READWRITE 0x04
		/// PAGE_WRITECOPY 0x08
		/// PAGE_EXECUTE_READ 0x20
		/// PAGE_EXECUTE_READWRITE 0x40
		/// SEC_COMMIT 0x8000000
		/// SEC_IMAGE 0x1000000
		/// SEC_NOCACHE 0x10000000
		/// SEC_RESERVE 0x4000000
		/// </summary>
		[Flags]
		private enum FileMapProtection : uint
		{
			PageReadonly = 0x02,
			PageReadWrite = 0x04,
			PageWriteCopy = 0x08,
			PageExecuteRead = 0x20,
			PageExecuteReadWrite = 0x40,
			SectionCommit = 0x8000000,
			SectionImage = 0x1000000,
			SectionNoCache = 0x10000000,
			SectionReserve = 0x4000000,
		}

		/// <summary>
		/// constant specifying the type of access to a file mapping object
		/// FILE_MAP_ALL_ACCESS: Sets a read/write view of the entire file mapping object.
		/// FILE_MAP_COPY: Sets a copy-on-write view of the entire file mapping object.
		/// FILE_MAP_EXECUTE: Sets an executable view of the specified offset and length. This value must be combined with FILE_MAP_READ or FILE_MAP_WRITE.
		/// FILE_MAP_READ : Sets a read-only view of the specified offset and length in the file mapping object.
		/// FILE_MAP_WRITE: Sets a read/write view of the specified offset and length in the file mapping object, even if the protection of the file mapping object is PAGE_READONLY or PAGE_EXECUTE_READ.
		/// http://msdn.microsoft.com/en-us/library/windows/desktop/aa366761(v=vs.85).aspx
		/// </summary>
		[Flags]
		public enum FileMapAccess : uint
		{
			FileMapCopy = 0x0001,
			FileMapWrite = 0x0002,
			FileMapRead = 0x0004,
			FileMapAllAccess = 0x001f,
			FileMapExecute = 0x0020,
		}
		#endregion

		/// <summary>
		/// Avvia Passviewer
		/// </summary>
		public static void AvviaPassviewer(bool assistente)
		{
			// Nothing starts if the reply lacks a version or a file address. Network and XML
			// errors reach the caller.
			DatiPassviewer datiPassviewer = GetIndirizzo();
			if (datiPassviewer.IsNullo)
			{
				return;
			}

			string destPath = System.IO.Path.Combine(Application.StartupPath, "assistenza");
			bool result = true;
			bool download = false;
			// A download is needed when the version file or the folder is missing, or when the
			// stored version differs.
			if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, NomeFileVerPasscom)) &&
				System.IO.Directory.Exists(destPath))
			{
				string versione = System.IO.File.ReadAllText(System.IO.Path.Combine(Application.StartupPath, NomeFileVerPasscom));
				if (!string.Equals(versione, datiPassviewer.Versione))
				{
					download = true;
				}
			}
			else
			{
				download = true;
			}

			if (download)
			{
				FormDownloadPassviewer f = new FormDownloadPassviewer(datiPassviewer.Indirizzo);
				if (f.ShowDialog() == DialogResult.OK)
				{
					// The old folder is removed first so files absent from the new archive do not
					// remain.
					if (System.IO.Directory.Exists(destPath))
					{
						System.IO.Directory.Delete(destPath, true);
					}
					Scompatta(System.IO.Path.Combine(Application.StartupPath, f.NomeFile), destPath);
					// Written only after unpacking succeeds. If Scompatta throws, the old version
					// file stays and differs from the server's, so the next call downloads again.
					System.IO.File.WriteAllText(System.IO.Path.Combine(Application.StartupPath, NomeFileVerPasscom), datiPassviewer.Versione);
				}
				else
				{
					// A cancelled or failed download means nothing is started.
					result = false;
				}
			}

			if (result)
			{
				AvviaPassviewerInterna(System.IO.Path.Combine(destPath, "mxpasscom.exe"), assistente);
			}
		}

		static void AvviaPassviewerInterna(string path, bool assistente)
		{
			byte[] IndirizzoIPPassviewer;
			// Payload written into the shared block for the started process, encoded with the
			// system ANSI code page.
			IndirizzoIPPassviewer = Encoding.Default.GetBytes("GO1230N6958W");

			//Attributi per la memoria
			SECURITY_ATTRIBUTES sa;
			sa = new SECURITY_ATTRIBUTES();
			sa.nLength = Marshal.SizeOf(sa);
			sa.bInheritHandle = 0;
			SECURITY_DESCRIPTOR sd;
			sd = new SECURITY_DESCRIPTOR();
			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(sd));
			Marshal.StructureToPtr(sd, p, true);

			// If either call fails, lpSecurityDescriptor stays IntPtr.Zero and the mapping gets
			// default security.
			if (InitializeSecurityDescriptor(p, SECURITY_DESCRIPTOR_REVISION))
			{
				if (SetSecurityDescriptorDacl(p, true, IntPtr.Zero, false))
				{
					sa.lpSecurityDescriptor = p;
				}
			}

			IntPtr attr = Marshal.AllocHGlobal(Marshal.SizeOf(sa));
			Marshal.StructureToPtr(sa, attr, true);
			// UTF-16 bytes of the name, as CreateFileMappingW takes a wide string. Their count
			// also sets the mapping size: 14 characters give 28 bytes, enough for the 12-byte
			// payload.
			byte[] memname = Encoding.Convert(Encoding.UTF8, Encoding.Unicode, Encoding.UTF8.GetBytes("mxpasscomstart"));

			// Handle -1 backs the mapping with the paging file rather than a disk file.
			IntPtr pfm = CreateFileMappingW(
				new IntPtr(-1),
				attr,
				FileMapProtection.PageReadWrite,
				0x00,
				memname.Length,
				memname);

			if (pfm != IntPtr.Zero)
			{
				//operazioni per la memoria
				IntPtr shmem = MapViewOfFile(pfm, FileMapAccess.FileMapWrite, 0, 0, new UIntPtr(0));
				if (shmem != IntPtr.Zero)
				{
					for (int i = 0; i < IndirizzoIPPassviewer.Length; i++)
					{
						Marshal.WriteByte(shmem, i, IndirizzoIPPassviewer[i]);
					}
					//chiusa vista mappa
					UnmapViewOfFile(shmem);
				}
			}

			// Without assistente, the exe gets -assistenza1 and no shell. With it, the file is
			// started through the shell with no arguments.
			if (!assistente)
			{
				Process process = new Process();
				process.StartInfo.FileName = path;
				process.StartInfo.Arguments = "-assistenza1";
				process.StartInfo.UseShellExecute = false;
				process.Start();
			}
			else
			{
				Process.Start(path);
			}

			//In attesa della risposta da Passviewer
			int count = 1;
			//n tentativi di 1 secondo
			bool ok = false;
			// Polls the same named block for the reply. There are at most 9 attempts, since count
			// goes from 1 to 10. The one-second pause follows only an attempt that opened the
			// mapping; a failed open uses up an attempt at once.
			while (count < 10 && !ok)
			{
				count++;
				IntPtr responsePfm;
				responsePfm = OpenFileMapping(FileMapAccess.FileMapAllAccess, true, "mxpasscomstart");
				if (responsePfm != IntPtr.Zero)
				{
					IntPtr MemRes;
					MemRes = MapViewOfFile(responsePfm, FileMapAccess.FileMapAllAccess, 0, 0, new UIntPtr(0));
					if (MemRes != IntPtr.Zero)
					{
						// Reads the block up to the first zero byte as ANSI text. The reply must
						// match exactly.
						string strRes = Marshal.PtrToStringAnsi(MemRes);
						if (string.Equals(strRes, "OK43.98158,12.49172"))
						{
							ok = true;
						}
					}
					UnmapViewOfFile(MemRes);
					if (!ok)
					{
						Thread.Sleep(1000);
					}
				}
			}
			// Reached after 9 attempts without the expected reply. The started process is left
			// running.
			if (!ok && count == 10)
			{
				throw new Exception(Multilingua.GetRisorsa("ErroreTimeoutPassviewer"));
			}
		}

		/// <summary>
		/// Asks the server for the latest version. If several passcom elements appear, the last one
		/// wins. With none, the default value, which IsNullo reports, is returned.
		/// </summary>
		private static DatiPassviewer GetIndirizzo()
		{
			DatiPassviewer datiPassviewer;
			datiPassviewer = new DatiPassviewer();

			string indirizzo = "https://start.example/AspService.aspx?Servizio=QueryPasscom&VersioneIDesk=01000&Versione=LAST";
			HttpWebRequest webRequest = HttpWebRequest.Create(indirizzo) as HttpWebRequest;
			HttpWebResponse webResponse = null;
			try
			{
				webResponse = webRequest.GetResponse() as HttpWebResponse;
				using (StreamReader readStream = new StreamReader(webResponse.GetResponseStream()))
				{
					string result = readStream.ReadToEnd();
					System.IO.MemoryStream ms = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(result));
					
					try
					{
						XmlTextReader reader = new XmlTextReader(ms);
						// No external DTDs or entities are fetched while parsing the reply.
						reader.XmlResolver = null;
						while (reader.Read())
						{
							if (reader.Name == "passcom" && reader.NodeType == XmlNodeType.Element)
							{
								string versione = reader.GetAttribute("versione");
								string file = reader.GetAttribute("file");
								datiPassviewer = new DatiPassviewer(versione, file);
							}
						}
					}
					finally
					{
						ms.Close();
					}
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				if (webResponse != null)
				{
					webResponse.Close();
				}
			}

			return datiPassviewer;
		}

		private static void Scompatta(string fullPathZip, string destPath)
		{
			ICSharpCode.SharpZipLib.Zip.ZipFile zf = null;
			try
			{
				System.IO.FileStream fs = System.IO.File.OpenRead(fullPathZip);
				zf = new ICSharpCode.SharpZipLib.Zip.ZipFile(fs);
				// Only file entries are written. Their folders are created from each file's own
				// path.
				foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry in zf)
				{
					if (!zipEntry.IsFile)
					{
						continue;
					}

					String entryFileName = zipEntry.Name;

					// The path is resolved before the check, so a name such as ..\x is judged by
					// where it really lands.
					string fullZipToPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(destPath, entryFileName));
					if (!IsDentroCartella(fullZipToPath, destPath))
					{
						throw new System.IO.InvalidDataException("Percorso non valido nell'archivio: " + entryFileName);
					}

					byte[] buffer = new byte[4096];     // 4K is optimum
					System.IO.Stream zipStream = zf.GetInputStream(zipEntry);
					string directoryName = System.IO.Path.GetDirectoryName(fullZipToPath);
					if (directoryName.Length > 0)
					{
						System.IO.Directory.CreateDirectory(directoryName);
					}

					using (System.IO.FileStream streamWriter = System.IO.File.Create(fullZipToPath))
					{
						ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
			}
			finally
			{
				if (zf != null)
				{
					zf.IsStreamOwner = true; // Makes close also shut the underlying stream
					zf.Close(); // Ensure we release resources
				}
			}
		}

		/// <summary>
		/// The base gets exactly one trailing separator, so C:\a\assistenza2 is not taken as inside
		/// C:\a\assistenza. Case is ignored.
		/// </summary>
		private static bool IsDentroCartella(string fullPath, string cartella)
		{
			string baseFull = System.IO.Path.GetFullPath(cartella).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}
	}
}
