#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace MyNamespace
{
//Start of Program class
//METHOD: Main.

//This is the Algo358F entry point.

public static class Program
{
///<summary>
///Fills Global's shared strings and flags, takes the test case from the command line and runs
///the Startup Form.
///</summary>

  [STAThread]
  public static void Main( string[] args )
  {
    new Global();
    if( args.Length > 0 ) Global.command = args[0];
    Application.Run( new StartupForm() );
  }
}//End of Program class.
//End of source file.
}//End of namespace.
