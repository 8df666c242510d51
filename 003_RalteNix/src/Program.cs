/*
 * Entry point: builds the proxy and selector, finds the Relux window (the process exits if none
 * answers), then runs the selector, showing any exception in a message box.
 */
using System;
using System.Windows.Forms;

namespace RalteNix
{
class Program
{
	[STAThreadAttribute()]
	static void Main (string[] Args) {
      
	  try {
		 ReluxProxy ReluxProxy = new ReluxProxy();
		 ClientCPPS sel = new ClientCPPS(ReluxProxy);
		 // IntPtr.Zero is sent as the sender handle in every query message.
		 ReluxProxy.FindReluxHwnd(IntPtr.Zero);
		 sel.StartPPS();
      } catch (Exception e) {
		 MessageBox.Show("Error in Relux Proxy:\n" + e.ToString(), "Zentevik Product Selector", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      } //try
   } //main
}
}
