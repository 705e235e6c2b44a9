/*
 * Shared static state and helpers for the program's forms: text output to rich text boxes and an
 * optional log writer, lookup of input files, and log file management. Constructing a Global with
 * no arguments fills the shared strings from assembly attributes and environment variables and
 * resets the logging flags; the writers and the About dialog read the strings set there. Output
 * goes through the Write and WriteLn families, which default to the data box outS with nullF as
 * the file. The WriteT variants wrap text to a column width. The log methods keep outL, logg and
 * logFile in step, and a failed open goes through an OK/Cancel retry prompt.
 */
namespace MyNamespace
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Reflection;
	using System.IO;

	public partial class Global : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components;

		//	Project data

		public static string title;
		public static string description;
		public static string configuration;
		public static string company;
		public static string product;
		public static string copyright;
		public static string trademark;
		public static string name1;
		public static string name2;
		public static string version;
		public static string author;
		public static string address;

		public static System.Windows.Forms.RichTextBox inS;		// For standard new data in dialog box
		public static System.Windows.Forms.RichTextBox outS;	// For standard output in dialog box
		public static System.Windows.Forms.RichTextBox runTextIn;	// For standard new data in run box
		public static System.Windows.Forms.RichTextBox runTextOut;	// For standard output in run box
		public static System.Windows.Forms.RichTextBox nullB = null;		// For no control of stream
		public static string command;

		public static System.IO.StreamWriter outL;		// For log files
		public static System.IO.StreamWriter nullF = null;	// For no control of stream

		// File name variables

		public static string homeDir;
		/// <summary>
		/// Name of the open log; ToggleLogg and ClearLog empty it when logging ends, so the next
		/// open falls back to logFileB through CalLFile.
		/// </summary>
		public static string logFile;
		/// <summary>
		/// Fallback log name that CalLFile substitutes whenever the requested name is empty.
		/// </summary>
		public static string logFileB;
		public static string myURL;

		// Character variables/literals

		public static string	NewLine;		// NewLine string
		public static string	DoubleNewLine;		// Double NewLine string
		/// <summary>
		/// Written by WriteT before each wrapped segment once a line is full; the constructor sets
		/// it equal to NewLine.
		/// </summary>
		public static string	ContinuationNewLine;		// Subsequent NewLine constant
		public static string system;	// System on which we are running
		/// <summary>
		/// Set in GetAssemblyAttributes to the first word of the assembly title, and used as the
		/// prefix of the MakeReady prompt.
		/// </summary>
		public static string pName;		// Program/project name (e.g. "Wsq")

		public static string	programURL;

		// Flags

		// acknowledgment that class-level Booleans are initialized
		// to false by default, unless they are defined when
		// they are declared

		public static bool		logg;				// Log-enable flag
		/// <summary>
		/// Set by both MuWriteErr and ReportError and never cleared here, so it records that at
		/// least one error occurred.
		/// </summary>
		public static bool		muErr;				// MuWrite inserted error
		/// <summary>
		/// The constructor turns this on; when it is off, error text is suppressed but muErr is
		/// still set.
		/// </summary>
		public static bool		muErrRep;			// Error messages enable flag

		public static bool		parmsDone;			// Parameters all processed
		/// <summary>
		/// When true, OpenRead, ClearLog, ToggleLogg and ChkWrite skip their data-window messages;
		/// ClearLog sends some of them to the log file instead.
		/// </summary>
		public static bool		quiet;				// About Box timing

		public static int		helpUp;				// flag on whether Help is up or dead
		public static bool		runFormUp;			// flag on whether Run Form is up or not
		public static bool		tExitFlag;			// Set true to call mainform exit
		public static bool		tQuitReq;			// flag on whether to quit the runThread or not

		public static bool		newHelp;
		/// <summary>
		/// Raised by ToggleLogg after logging is successfully switched on or off; a failed open
		/// leaves it unchanged.
		/// </summary>
		public static bool		newSetLogCaption;

		/// <summary>
		/// Designer-hosted constructor; it only registers with the container and does not set the
		/// shared strings or flags.
		/// </summary>
		public Global(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//

			container.Add(this);
			InitializeComponent();

		} // End of Global::Global(IContainer)

		public Global()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			
			InitializeComponent();

			command = "";

			helpUp = 0;
			
			myURL = "author@program-author.example  http://www.program-author.example/";
			programURL = "http://www.program-author.example/download.html";
			runFormUp = false;
			newHelp = false;
			newSetLogCaption = false;
			
			// Fills title, version, pName, system and the About strings; the assembly needs an
			// AssemblyTitle attribute, because pName is split from the title.
			GetAssemblyAttributes();
			NewLine = System.Environment.NewLine;
			DoubleNewLine = NewLine + NewLine;
			ContinuationNewLine = NewLine;

			// Every parameterless construction resets these shared flags, including on instances
			// created later.
			logg = false;
			logFile = "";
			muErrRep = true;

		} // End of Global::Global()

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

		} // End of Global::Dispose(bool)

		#endregion

		/// <summary>
		/// True when the text parses as a 32-bit integer in the current culture; null, empty, "1.5"
		/// and out-of-range text such as "3000000000" give false. The parsed value is discarded.
		/// </summary>
		public static bool IsInt32(string sInt32)
      	{
    		Int32 iResult;
    		return Int32.TryParse(sInt32, out iResult);
		}

		// WriteLn methods

		public static void Write(float x)
		{
			// Appends straight to runTextOut, not to outS and not to the log, using
			// current-culture formatting, so 2.5 may appear as "2,5".
			runTextOut.Text += x.ToString();
		}

		public static void Write(string message)
		{
			// Overloads without a box or file argument target the data box outS with nullF as the
			// file.
			Write(outS, nullF, message);
		}

		/// <summary>
		/// Every writer ends here: st goes into the box outB unless it is nullB and into the file
		/// outF unless it is nullF. While logging is on, what goes to a box goes into outL too,
		/// once, even when outF is outL.
		/// </summary>
		public static void Write(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			if(outB != null)
			{
				outB.AppendText(st);
				if(logg && outF != outL)
				{
					outL.Write(st);
				}
			}
			if(outF != null)
			{
				outF.Write(st);
			}
		}

		public static void WriteLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			// The text and the line end go out in a single Write call.
			Write(outB, outF, st + NewLine);
		}

		public static void WriteLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF)
		{
			Write(outB, outF, NewLine);
		}

		public static void WriteLn(string message)
		{
			WriteLn(outS, nullF, message);
		}

		public static void WriteLn()
		{
			WriteLn(outS, nullF, "");
		}

		public static void WriteLn2(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			// Ends with two line ends, which leaves a blank line after st.
			Write(outB, outF, st + DoubleNewLine);
		}

		public static void WriteLn2(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF)
		{
			Write(outB, outF, DoubleNewLine);
		}

		public static void WriteLn2(string st)
		{
			Write(outS, nullF, st + DoubleNewLine);
		}

		public static void WriteLn2()
		{
			Write(outS, nullF, DoubleNewLine);
		}

		/// <summary>
		/// Moves outS to the start of a line first, so st never joins the tail of earlier output.
		/// </summary>
		public static void WriteSLn(string st)
		{
			SingleSpace(outS);
			Write(outS, nullF, st + NewLine);
		}


		/// <summary>
		/// Leaves a blank line above st unless the box is empty or already ends with one;
		/// DoubleSpace pads only the box, not outF.
		/// </summary>
		public static void WriteDLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			DoubleSpace(outB);
			Write(outB, outF, st + NewLine);
		}

		public static void WriteDLn(string st)
		{
			DoubleSpace(outS);
			Write(outS, nullF, st + NewLine);
		}

		public static void WriteDLn2(string st)
		{
			DoubleSpace(outS);
			Write(outS, nullF, st + DoubleNewLine);
		}

		// WriteT methods
		public static void WriteT(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string	st, int tot, int width)
		// Writes string within tot to line width.
		{
			int rem;
			int len = 0;
			string newLine;
			// A positive width is used as given; for zero, the width is 80 columns when writing to
			// a box and 60 when outB is null. tot is the column already used on the current line.
			int width2 = width > 0 ? width : outB != null ? 80 : 60;
		// If no width parameter, assume Form and Windows

			int firstS = 1;
		// Immediate start of string
			rem = width2 - tot;
		// Remaining space

			len = st.Length;
		// Length of string to print

			if(len > 0)
			{
				// Worked example: width 10, tot 6 and a 15-character st. The first pass writes 4
				// characters to fill the line. The next pass writes a line end plus the next 10
				// characters. The last pass breaks out and writes a line end plus the final
				// character.
				while(true)
				{
				// Test for new line
					newLine = "";
					// A full line means the next segment needs a leading line end and has the
					// whole width available; this also covers a tot that starts at or past the
					// width.
					if(tot >= width2)
					{
						newLine = ContinuationNewLine;
						rem = width2;
					}

					// The remainder fits, so it is written after the loop together with any
					// pending line end.
					if(len <= rem) break;

					// firstS counts from 1, hence the minus one when taking the substring.
					Write(outB, outF, newLine + st.Substring(firstS - 1, rem));
					firstS = rem + firstS;
					len = len - rem;
					rem = width2;
					tot = width2;

					if(len <= 0) return;
				}

				Write(outB, outF, newLine + st.Substring(firstS - 1));
			}

		} // End of Global::WriteT(RichTextBox, System.IO.StreamWriter, string, int, int)

		public static void WriteT(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st, int tot)
		{
			WriteT(outB, outF, st, tot, 0);

		} // End of Global::WriteT(RichTextBox, System.IO.StreamWriter, string, int)

		public static void WriteT(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			// Starts on a fresh line and treats it as empty, so tot is 0.
			SingleSpace(outB);
			WriteT(outB, outF, st, 0, 0);

		} // End of Global::WriteT(RichTextBox, System.IO.StreamWriter, string)

		public static void WriteT(string st, int tot)
		{
			WriteT(outS, nullF, st, tot, 0);

		} // End of Global::WriteT(string, int)

		public static void WriteT(string st)
		{
			SingleSpace();
			WriteT(outS, nullF, st, 0, 0);

		} // End of Global::WriteT(string)

		public static void WriteTLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st, int tot, int width)
		{

			// An empty st skips wrapping but the line is still ended, so an empty call writes a
			// bare line end.
			if(st != "")
			{
				WriteT(outB, outF, st, tot, width);
			}

			Write(outB, outF, NewLine);
		}

		public static void WriteTLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st, int tot)
		{

			if(st != "")
			{
				WriteT(outB, outF, st, tot, 0);
			}

			Write(outB, outF, NewLine);
		}

		public static void WriteTLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			SingleSpace(outB);

			if(st != "")
			{
				WriteT(outB, outF, st, 0, 0);
			}

			Write(outB, outF, NewLine);
		}


		public static void WriteTLn(string st, int tot)
		{
			
			if(st != "")
			{
				WriteT(outS, nullF, st, tot, 0);
			}

			Write(outS, nullF, NewLine);
		}

		public static void WriteTLn(string st)
		{
			SingleSpace();

			if(st != "")
			{
				WriteT(outS, nullF, st, 0, 0);
			}

			Write(outS, nullF, NewLine);
		}

		public static void WriteTLn()
		{
			Write(outS, nullF, NewLine);
		}

		public static void WriteTLn2(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st, int tot, int width)
		{

			if(st != "")
			{
				WriteT(outB, outF, st, tot, width);
			}

			Write(outB, outF, DoubleNewLine);
		}

		public static void WriteTLn2(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			SingleSpace(outB);

			if(st != "")
			{
				WriteT(outB, outF, st, 0, 0);
			}

			Write(outB, outF, DoubleNewLine);
		}

		public static void WriteTLn2(string st)
		{
			SingleSpace();

			if(st != "")
			{
				WriteT(outS, nullF, st, 0, 0);
			}

			Write(outS, nullF, DoubleNewLine);
		}

		/// <summary>
		/// Performs the same steps as WriteT(outB, outF, st).
		/// </summary>
		public static void WriteTD(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			SingleSpace(outB);
			WriteT(outB, outF, st, 0, 0);

		} // End of Global::WriteTD(System.Windows.Forms.RichTextBox, System.IO.StreamWriter, string)

		/// <summary>
		/// DoubleSpace runs first; the SingleSpace inside WriteTLn then finds the box already at a
		/// line start and adds nothing.
		/// </summary>
		public static void WriteTDLn(System.Windows.Forms.RichTextBox outB, System.IO.StreamWriter outF, string st)
		{
			DoubleSpace(outB);
			WriteTLn(outB, outF, st);

		} // End of Global::WriteTDLn(System.Windows.Forms.RichTextBox, System.IO.StreamWriter, string)

		public static void WriteTDLn(string st)
		{
			DoubleSpace(outS);
			WriteTLn(outS, nullF, st);
 
		} // End of Global::WriteTDLn(string)

		public static void MuWriteErr(string st)
		{
			// The flag is set even when reporting is off, so callers can test it afterwards.
			muErr = true;
			if(muErrRep)
			{
				WriteDLn(st);
			}
		}

		public static void SingleSpace(System.Windows.Forms.RichTextBox outB) 
		// This routine takes channel number and puts it where the next message begins!
		{
			// An empty box gets nothing. Otherwise one line end is added unless the text already
			// ends in '\n'. The check looks only at the last character, so a trailing '\n'
			// satisfies it whether lines end in "\n" or "\r\n".
			int size = outB.Text.Length;
			if(size > 0)
			{
				if(outB.Text.Substring(size - 1) != "\n")
				{
					WriteLn(outB, nullF);
				}
			}
		}

		public static void SingleSpace() 
		// This routine puts it where the next message begins on Data window!!!
		{
			SingleSpace(outS);
		}


		public static void DoubleSpace() 
		// This routine puts it two LnFs from where the next message begins!

		{
			DoubleSpace(outS);
		}

		public static void DoubleSpace(System.Windows.Forms.RichTextBox outB) 
		// This routine takes channel number and puts it two LnFs from where the next message begins!
		{
			// Makes the box end in a blank line: first it completes the current line, then it adds
			// a second line end unless the last two characters are already "\n\n". An empty box is
			// left untouched.
			int size = outB.Text.Length;

			if(size > 0)
			{
				if(outB.Text.Substring(size - 1) != "\n")
				{
					WriteLn(outB, nullF);
				}
				// The length test guards Substring against a one-character text.
				if(outB.Text.Length < 2 || outB.Text.Substring(outB.Text.Length - 2) != "\n\n")
				{
					WriteLn(outB, nullF);
				}
			}
		} // End of Global::DoubleSpace(RichTextBox)

		public static void GetAssemblyAttributes()
		{
			
			// First, set the description of the computer
			
		 	system = System.Environment.GetEnvironmentVariable("SYSTEM");
		 	// The SYSTEM variable is optional; when it is set, it takes its own line above the
		 	// computer and user names.
		 	if (String.IsNullOrEmpty(system))
		 	{
		 		 system = "";
		 	}
		 	else
		 	{
		 		system = system + System.Environment.NewLine;
		 	}

			// For example, COMPUTERNAME "HOST" and USERNAME "user" give "HOST by user".
			system = system + System.Environment.GetEnvironmentVariable("COMPUTERNAME");
			system = system + " by ";
			system = system + System.Environment.GetEnvironmentVariable("USERNAME");
			if (String.IsNullOrEmpty(system))
			{
				system = "<Computer system name not set>";
			}

			// Then get all the assembly attributes
			
			Attribute[] attribs = Attribute.GetCustomAttributes(Assembly.GetExecutingAssembly());
				// Each attribute is compared by exact type. An attribute kind that is absent
				// leaves its string null, and a repeated kind overwrites the earlier value.
				for (int i=0; i<attribs.Length; i++)
			{
				Attribute attrib = attribs[i];
				Type myAssemType = typeof(System.Reflection.AssemblyTitleAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					title = ((System.Reflection.AssemblyTitleAttribute)attrib).Title;
				}
				
				myAssemType = typeof(System.Reflection.AssemblyDescriptionAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					description = ((System.Reflection.AssemblyDescriptionAttribute)attrib).Description;
				}

				myAssemType = typeof(System.Reflection.AssemblyConfigurationAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					configuration = ((System.Reflection.AssemblyConfigurationAttribute)attrib).Configuration;
				}

				myAssemType = typeof(System.Reflection.AssemblyCompanyAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					company = ((System.Reflection.AssemblyCompanyAttribute)attrib).Company;
				}

				myAssemType = typeof(System.Reflection.AssemblyProductAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					product = ((System.Reflection.AssemblyProductAttribute)attrib).Product;
				}

				myAssemType = typeof(System.Reflection.AssemblyCopyrightAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					copyright = ((System.Reflection.AssemblyCopyrightAttribute)attrib).Copyright;
				}

				myAssemType = typeof(System.Reflection.AssemblyTrademarkAttribute);
				if (attrib.GetType() == myAssemType) 
				{
					trademark = ((System.Reflection.AssemblyTrademarkAttribute)attrib).Trademark;
				}
			} // End of For(i) attributes

		version = "C++ Forms Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
		
		// These four strings are the lines the About dialog shows under the product name.
		name1 = product;
		name2 = description;
		author = copyright;
		address = trademark;
		char[] charSeparators = new char[]{' '};
		  
		// The text before the first space, so a title of "Wsq Tool" gives "Wsq"; a title without
		// spaces is used whole.
		pName = title.Split(charSeparators)[0];

		} // End of Global::GetAssemblyAttributes

		/// <summary>
		/// Tries the current directory first, then homeDir when it differs, and writes progress
		/// messages unless quiet is set. Returns true on the first successful open.
		/// </summary>
		public static bool OpenRead(ref StreamReader inF, string fName, string dir)
		{
// All input files are opened with this routine
			string storDir, tDir;
			string myDir = "";

		// Don't WriteLn if quiet is requested
			tDir = "";
			// Captured before any directory change so that it can be restored on every path.
			storDir = System.Environment.CurrentDirectory;

			if(!quiet)
			{
				DoubleSpace();
			}

// Search contents of current directory
			if (OpenReadFile(ref inF, fName, myDir))
			{
				if(!quiet)
				{
					WriteDLn("File " + fName + " opened for reading");
					WCurDir(fName);
				}

				return true;
			}

			// Search contents of homeDir (if different from current directory)
			if(storDir != homeDir)
			{
				// The current directory is process-wide, which is why it is restored on both the
				// success and the failure branch below.
				System.IO.Directory.SetCurrentDirectory(homeDir);
				if (OpenReadFile(ref inF, fName, tDir))
				{
					if(!quiet)
					{
						WriteLn("File " + fName + " opened for reading");
						WCurDir(fName);
					}
					System.IO.Directory.SetCurrentDirectory(storDir);
					return true;
				}
				System.IO.Directory.SetCurrentDirectory(storDir);

		  }
		  // Failure messages are written even when quiet is set.
		  WriteLn("Cannot open file " + fName + " for input");
		  WriteTLn("Not in current directory " + storDir);
		  // ReportError sets muErr even when it prints nothing; an empty message such as tDir adds
		  // no text.
		  ReportError("OpenRead", myDir);
		  if(storDir != homeDir)
		  {
		  	WriteTLn("Not in home directory " + homeDir);
		  	ReportError("OpenRead", tDir);
		  }

			return false;

		} // End of Global::OpenRead(StreamReader)

		/// <summary>
		/// Opens fName for reading in dir, or in the current directory when dir is empty. False
		/// when it cannot be opened.
		/// </summary>
		public static bool OpenReadFile(ref StreamReader inF, string fName, string dir)
		{
			try
			{
				inF = new StreamReader(String.IsNullOrEmpty(dir) ? fName : Path.Combine(dir, fName));
				return true;
			}
			catch(Exception)
			{
				return false;
			}

		} // End of Global::OpenReadFile(StreamReader, string, string)

		/// <summary>
		/// Forces a garbage collection and sets muErr on every call. The "who: message" line is
		/// written only for a non-empty message while muErrRep is on.
		/// </summary>
		public static void ReportError(string who, string errorMessage)
		{
			System.GC.Collect();

			muErr = true;
			if(errorMessage != "")
			{
				if(muErrRep)
				{
				WriteTLn(who + ": " + errorMessage);
				}
			}
		}

		public static void WCurDir(string fName)
		{
			string tempn;
			tempn = System.IO.Directory.GetCurrentDirectory();
			// Appends a backslash unless one is present; a drive root such as "C:\" already ends
			// with one.
			if(tempn.Substring(tempn.Length-1) != "\\")
			{
				tempn = tempn + "\\";
			}
			// A name with a drive letter is already absolute, so only the directory is printed.
			// Otherwise the name is joined to the directory, e.g. "C:\Work\" + "data.txt".
			if(fName.Length > 1 && fName[1] == ':')
			{
				WriteTLn("Directory name = " + tempn);
			}
			else
			{
				WriteTLn("Full name = " + tempn + fName);
			}

		}

		/// <summary>
		/// Closes any open log, reopens the log under its default name with ChkWrite and writes a
		/// header. It restores the earlier on/off state, so clearing never leaves logging switched
		/// on.
		/// </summary>
		public static void ClearLog()
		{
			string st, smyMsg, fName;
			bool flag;
			DateTimePicker	mtp;
			// A new DateTimePicker's Value holds the current local date and time, which is used
			// here as the timestamp text.
			mtp = new DateTimePicker();
			string stt = mtp.Value.ToString();
			// Remembers whether logging was on, because the block below turns it off.
			flag = logg;

			// DOUBLE SPACE NEEDED ON Data Window!
			if(!quiet) // Fix -- if About Box is still up, it screws up logging!!!
			{
				DoubleSpace();
			}

			if(logg)
			{
				smyMsg = "Log file " + logFile + " Closed " + stt;

				if(!quiet)
				{
					WriteLn(smyMsg);
					outL.WriteLine();
				}

				WriteLn(nullB, outL);
				outL.Close();

				logg = false;
			}

			// Now set and clear log file to logFileB, if necessary
			logFile = "";
			// Always resolves to logFileB, since logFile was just emptied.
			logFile = CalLFile(logFile);

			// Now clear logFile
			fName = logFile;
			st = "";		// New version function expects this to valid or ""

			// ChkWrite does the retry prompting; when it fails, logging stays off and no header is
			// written.
			if( ChkWrite(outL, fName, st))
			{
				logg = true;

			// First write to Data window
				smyMsg = "Log file " + fName + " Cleared " + stt;

				if(!quiet)
				{
					WriteLn(smyMsg);
					WCurDir(fName);
				}
				else
				{
					// In quiet mode, the message that would go to the data window goes into the
					// log instead.
					outL.WriteLine(smyMsg);
				}

			// Now write everything to log file (assumes this is in async mode)
			// NOTE: Double lines for extra space for Run/Batch program descriptor
				outL.WriteLine(title + ", " + version);

				if(system != "")
				{
					outL.WriteLine("Run on: " + system);
				}

				if(!quiet)
				{
					WriteLn();
				}
				else
				{
					outL.WriteLine();
				}

			// Finally, if logFile was closed, it must be reopened
			// as an AsyncAppend file
				if(!flag)
				{
					// Logging was off before the call, so the freshly cleared file is closed again
					// and the name emptied.
					outL.Close();
					logg = false;
					logFile = "";
				}
			}

		} // End of Global::ClearLog()

		/// <summary>
		/// Switches logging: closes an open log, or opens the current or fallback name for append
		/// and writes a header.
		/// </summary>
		public static void ToggleLogg()
		{
			string st;
			bool flag;
			string smyMsg;
			DateTimePicker	mtp;
			mtp = new DateTimePicker();
			string stt = mtp.Value.ToString();

			// DOUBLE SPACE NEEDED ON Data Window!
			if(!quiet) // Fix -- if About Box is still up, it screws up logging!!!
			{
				DoubleSpace();
			}

			// Toggle the log switch
			if(logg)
			{
				smyMsg = "Log file " + logFile + " Closed " + stt;

				if(!quiet)
				{
					WriteLn(smyMsg);
					outL.WriteLine();
				}

				outL.Close();
				logFile = "";
				logg = false;
			}
			else
			{
			// Set and clear log file to logFileB, if necessary
				logFile = CalLFile(logFile);

				// Opens for append, so existing log content is kept.
				flag = ChkAppend(outL, logFile);

				if(flag)
				{
					logg = true;
					st = "Log file " + logFile + " Opened for Append " + stt;

					if(!quiet)
					{
						WriteDLn(st);
						WCurDir(logFile);
					}

					// Now write everything to log file (assumes this is in async mode)
					// NOTE: Double lines for extra space for Run/Batch program descriptor
					outL.WriteLine(title + ", " + version);

					if(system != "")
					{
						outL.WriteLine("Run on: " + system);
					}
				}
				else
				{
					// Returning here skips newSetLogCaption, since the state did not change.
					logFile = "";		// Put into empty state to allow late rediscovery
					return;
				}
			}
			newSetLogCaption = true;
		} // End of Global::ToggleLogg()

		/// <summary>
		/// Tries OpenWrite, and on failure asks the operator to make the drive ready and retries
		/// once. A second failure or Cancel writes "Aborting file write..." and returns false. st
		/// is appended to the success message as given, so callers pass "" or a suffix.
		/// </summary>
		public static bool ChkWrite(System.IO.StreamWriter outF, string fName, string st)
		{
		/* Now calls only OpenWrite. On return, st tells why open failed
		If st == "" it was not caused by unusability
		*/
			if (!OpenWrite(outF, fName))
		    {
		       DialogResult dResult;
		       dResult =  MakeReady();


		       if(dResult == DialogResult.OK)
		       {
		       if (!OpenWrite(outF, fName))
		          {
		          WriteLn("Aborting file write...");
		          return(false);
		          }
		       }
		       else
		       {
		       	WriteLn("Aborting file write...");
		       	return false;
		       }
		    }
		    if(!quiet)
		    {
			WriteTLn("Writing file " + fName + st);
			}
		    return(true);
		}

		/// <summary>
		/// Follows the same retry rule as ChkWrite, but through OpenAppend and without a success
		/// message.
		/// </summary>
		public static bool ChkAppend(System.IO.StreamWriter outF, string fName)
		{
			/* Now calls only OpenAppend. On return, st tells why open failed
		If st == "" it was not caused by unusability
		*/
			if (!OpenAppend(outF, fName))
		    {
		    DialogResult dResult;
		    dResult = MakeReady();

		    if(dResult == DialogResult.OK)
		       {
		       if (!OpenAppend(outF, fName))
		          {
		          WriteLn("Aborting file write...");
		          return(false);
		          }
		       }
		       else
		       {
		      	WriteLn("Aborting file write...");
		      	return false;
		       }
		    }
		    return(true);
		}

		/// <summary>
		/// Creates or empties fName. The writer opened is left in outL, which the callers write to;
		/// outF comes by value and is not changed. False when it cannot be opened.
		/// </summary>
		public static bool OpenWrite(System.IO.StreamWriter outF, string fName)
		{
			return OpenLog(fName, false);
		}

		/// <summary>
		/// Opens fName for appending, creating it when missing, and leaves the writer in outL as
		/// OpenWrite does. False when it cannot be opened.
		/// </summary>
		public static bool OpenAppend(System.IO.StreamWriter outF, string fName)
		{
			return OpenLog(fName, true);
		}

		private static bool OpenLog(string fName, bool append)
		{
			try
			{
				outL = new StreamWriter(fName, append);
				// Each line reaches the file as it reaches the screen.
				outL.AutoFlush = true;
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public static System.Windows.Forms.DialogResult MakeReady()
		{
			// The second line of the prompt is indented with 29 spaces built by StringOf.
			System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(pName + ": Make file/drive ready and click \"OK\"\n" + Global.StringOf(29, " ") + "or \"Cancel\"", title, 
																 System.Windows.Forms.MessageBoxButtons.OKCancel,
																 System.Windows.Forms.MessageBoxIcon.Warning);

		   	// Any button other than OK is reported in the data window; the caller decides from the
		   	// returned result whether to retry.
		   	if (res != System.Windows.Forms.DialogResult.OK)
			{
			   WriteLn("I/O operation aborted by operator!");
			}

		 return res;
		}

		/// <summary>
		/// Returns n copies of stIn joined together, e.g. StringOf(3, "ab") gives "ababab". Zero or
		/// a negative n gives "".
		/// </summary>
		public static string StringOf(int n, string stIn)
		{
		// Makes n copies of stIn

		uint	m;		// Loop control

		string	newString = "";

		if(n > 0)
		{
			// The count is converted only after the n > 0 test, so the countdown always starts at
			// 1 or more.
			m = (uint)n;

			do 
			{
				newString += stIn;
				m--;
			} while (m > 0);
		}

		return newString;

		} // End of Global::StringOf(int, string)

		/// <summary>
		/// Returns the name unchanged unless it is empty, in which case it returns logFileB; an
		/// explicitly set log name therefore survives ToggleLogg.
		/// </summary>
		public static string CalLFile(string fName)
		{

		// Calculates name of logFile

			if (fName == "")
			{
				fName = logFileB;
		 	}
// Return calculated name
			return fName;

		} // End of Global::CalLFile(string)

	} // End of Class Global
} // End of MyNamespace namespace
