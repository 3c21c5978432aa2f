using System.Management;
using System.Net.NetworkInformation;
using System;
using System.Net.Sockets;


/*
 * NIC Info class.  Used to pass NIC info into SetInitialNetworkData.
 * NIC info class can be populated with GetNetworkIFInfo and modified as required.
 *      Name = NIC name ("Local Area Connection" <= Not used in set routine as of (5/17/2010) )
 *      DHCPEnabled: true = Set to DHCP; false = Set to static ip addr ( whether DHCP is enabled currently or not..)
 *      Description = NIC Description
 * 
 */
namespace IPAddressSetupModel
{
	using System.Collections.Generic;

	public class NetworkIF
	{
		// Adapter Name => Not used in SetInitialNetworkData
		public string Name { get; set; }
		// DHCP Enabled (true) / Disabled (false)
		public bool DHCPEnabled { get; set; }
		//NIC Description
		public string Description { get; set; }
		//NIC MAcAddress
		public string MACAddress { get; set; }
		// IP Address
		public string IPV4Addr { get; set; }
		// Subnet mask
		public string SubnetMask { get; set; }
		/// <summary>
		/// Initializes an instance of type NetworkIF.
		/// </summary>
		public NetworkIF()
		{
			Name = string.Empty;
			DHCPEnabled = false;
			Description = string.Empty;
			MACAddress = string.Empty;
			IPV4Addr = string.Empty;
			SubnetMask = string.Empty;
		}

		/// <summary>
		/// Returns a copy of the object
		/// </summary>
		/// <returns></returns>
		public NetworkIF DeepCopy()
		{
			// Every field is a string or bool, so copying the members is enough to give an
			// independent object.
			NetworkIF outIF = new NetworkIF();
			outIF.Name = this.Name;
			outIF.DHCPEnabled = this.DHCPEnabled;
			outIF.Description = this.Description;
			outIF.MACAddress = this.MACAddress;
			outIF.IPV4Addr = this.IPV4Addr;
			outIF.SubnetMask = this.SubnetMask;

			return outIF;
		}
	}

	/// <summary>
	/// IPAddress Setup Model - Used to get and set the IP addresses
	/// </summary>
	public class IPAddressSetupModel
	{
		// Error code if a set operation fails.  ErrorCode will hold the WMI return value.
		// Defined in : http://msdn.microsoft.com/en-us/library/aa393301.aspx
		public uint errorCode;
		public string strErrorInfo;

		public List<NetworkIF> InitialNetworkIFlist;
		public List<NetworkIF> CurrentNetworkIFlist;
		/// <summary>
		/// Initializes an instance of type IPAddressSetupModel
		/// </summary>
		public IPAddressSetupModel()
		{
			strErrorInfo = string.Empty;
			InitialNetworkIFlist = new List<NetworkIF>();
			CurrentNetworkIFlist = new List<NetworkIF>();
		}
		/// <summary>
		/// Check wether network setting is changed or not 
		/// </summary>
		public bool CheckNetworkIFChange(int nicnum)
		{
			// Compares only the IPv4 address; a change of subnet mask or DHCP flag alone is not
			// reported. Both lists must hold an entry at nicnum, so both must have been filled in
			// the same order first.
			if (InitialNetworkIFlist[nicnum].IPV4Addr.CompareTo(CurrentNetworkIFlist[nicnum].IPV4Addr) != 0)
			{
				return true;
			}
			return false;

		}


		/// <summary>
		/// Get network setting information of the pc for the initial value
		/// </summary>
		/// <returns></returns>
		/// 
		public int GetInitialNetworkInfo()
		{
			int rtn = 0;
			try
			{
				rtn = GetNetworkIFInfo(InitialNetworkIFlist);
			}
			catch
			{
				// Returns -1 on any exception; otherwise returns the number of entries added,
				// which may be 0.
				return -1;
			}
			return rtn;	
		}
		/// <summary>
		/// Get network setting information of the pc for the current value
		/// </summary>
		/// <returns></returns>
		public int GetCurrentNetworkIFInfo()
		{
			int rtn = 0;
			try
			{
				rtn = GetNetworkIFInfo(CurrentNetworkIFlist);
			}
			catch
			{
				return -1;
			}
			return rtn;
		}
		/// <summary>
		/// Get network setting information of the pc
		/// </summary>
		/// <returns></returns>
		public int GetNetworkIFInfo(List<NetworkIF> netIFList)
		{
			int mIFCnt = 0;
			try
			{
				// The list is cleared before reading, so a failure part way through leaves it
				// partly filled and the method returns -1.
				netIFList.Clear();
				NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
				if (nics.Length == 0)
				{
					return mIFCnt;
				}
				foreach (NetworkInterface ni in nics)
				{
					// Only wired adapters are listed, and Ethernet-typed adapters whose name
					// contains "Bluetooth" are excluded.
					if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet && !ni.Name.Contains("Bluetooth"))
					{
						IPInterfaceProperties properties = ni.GetIPProperties();
						List<NetworkIF> miflist = new List<NetworkIF>();
						NetworkIF tmpNetIF = new NetworkIF();
						tmpNetIF.Name = ni.Name;

						tmpNetIF.Description = ni.Description;
						tmpNetIF.MACAddress = ni.GetPhysicalAddress().ToString();
						IPv4InterfaceProperties IPv4 = properties.GetIPv4Properties();
						if (IPv4 != null)
						{
							int icnt = 0;
							miflist.Clear();
							foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
							{
								if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
								{
									tmpNetIF.IPV4Addr = ip.Address.ToString();
									tmpNetIF.SubnetMask = ip.IPv4Mask.ToString();
									tmpNetIF.DHCPEnabled = IPv4.IsDhcpEnabled;
									// A copy is stored because tmpNetIF is reused for every
									// address of this adapter; adding it directly would leave all
									// entries showing the last address.
									miflist.Add(tmpNetIF.DeepCopy());
									icnt++;
								}
							}
							foreach (NetworkIF prt in miflist)
							{
								if (prt.IPV4Addr.Contains("169.254.") == false || icnt == 1)
								{
									netIFList.Add(prt);
									mIFCnt++;
								}
							}
						}
					}
				}
			}
			catch
			{
				return -1;
			}
			return mIFCnt;
		}

		/// <summary>
		/// Set the IP address of pc as DHCP ENABLED.
		/// </summary>
		/// <returns></returns>
		private bool SetDHCPEnabled(ManagementObject objMO)
		{
			ManagementBaseObject objdhcp;

            ManagementBaseObject inPar = objMO.GetMethodParameters("EnableDHCP");
            // Call EnableDHCP on this instance of Win32_NetworkAdapterConfiguration
            objdhcp = objMO.InvokeMethod("EnableDHCP", inPar, null);
            // A null result is treated as success, and errorCode keeps any earlier value.
            if (objdhcp != null)
            {
                uint u = (uint)objdhcp.Properties["ReturnValue"].Value;
                // EnableDHCP and EnableStatic return 0 for success and 1 when a reboot is needed;
                // both count as success here.
                if (u > 1u)
                {
                    errorCode = u;
                    return false;
                }
            }
			return true;
		}

		/// <summary>
		/// Set the IP address of pc as static IP.
		/// </summary>
		/// <returns></returns>
		private	bool SetStaticIPEnabled(ManagementObject objMO, string ipaddress,string subnetmask)
		{
			// retrieve an InParameters instance representing the params of the WMI method
			ManagementBaseObject inPar = objMO.GetMethodParameters("EnableStatic");                   // Add the input parameters.
			// EnableStatic takes arrays; one address and one mask are passed, which replaces any
			// other static addresses on the adapter.
			inPar["IPAddress"] = new string[] { ipaddress };        // ip or net addresses as array of string
			inPar["SubnetMask"] = new string[] { subnetmask };        // subnet mask
            // Call the method
            ManagementBaseObject outPar = objMO.InvokeMethod("EnableStatic", inPar, null);
            if (outPar != null)
            {   // in case of success ReturnValue is 0 or 1
                uint u = (uint)outPar.Properties["ReturnValue"].Value;
                if (u > 1u)
                {
                    errorCode = u;
                    return false;
                }
            }

			return true;
		}

		/// <summary>
		/// Function to apply network setting information
		/// </summary>
		/// <param name="netIF">network interface data</param>
		/// <returns>Success status</returns>
		public bool SetInitialNetworkData(NetworkIF netIF)
		{
            try
			{
				// access  Windows Management Instrumentation (WMI)
				ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");

				// get all adapter's configuration (wired + wireless, enabled + disabled)
				ManagementObjectCollection moc = mc.GetInstances();

				// Returns true even when no adapter matches the description and MAC, so success
				// does not mean anything was changed.
				foreach (ManagementObject objMO in moc) 
				{   // scan all the objects
					bool find = false;
					bool subFind = false;

					foreach (PropertyData turn in objMO.Properties)
					{   // scan all the properties
						if (turn.Name.Equals("Description"))
						{	//Find Description Property
							if (turn.Value != null)
							{
								if (turn.Value.ToString().Equals(netIF.Description))
								{
									find = true;
								}
							}
						}
						if (turn.Name.Equals("MACAddress"))
						{	//Find MACAddress Property
							if (turn.Value != null)
							{
								// WMI reports the MAC with colons, while PhysicalAddress.ToString
								// gives plain hex digits, so colons are removed before comparing.
								if (turn.Value.ToString().Replace(":", "").Equals(netIF.MACAddress))
								{
									subFind = true;
								}
							}
						}
						// This check runs after every property; once both matches are found the
						// setting is applied and the remaining properties of the same adapter
						// are skipped.
						if (find && subFind)
						{
                            if (netIF.DHCPEnabled)
                            {
                                if (!SetDHCPEnabled(objMO))
                                {
                                    // SetDHCPEnabled will set ErrorCode to the WMI return value
                                    return false;
                                }
                            }
                            else
                            {
                                if (!SetStaticIPEnabled(objMO, netIF.IPV4Addr, netIF.SubnetMask))
                                {
                                    // SetStaticIPEnabled will set ErrorCode to the WMI return value
                                    return false;
                                }
                            }
                            break;
                        }
					}
				}
            }
			catch (Exception ex)
			{
				// The full exception text is kept for display, and errorCode is left unchanged.
				strErrorInfo = ex.ToString();
				return	false;
			}
			return true;
		}


		/// <summary>
		/// Function to apply network setting information
		/// </summary>
		/// <param name="netIF">network interface data</param>
		/// <param name="ipaddress">static IP address to set</param>
		/// <returns>Success status</returns>
		public bool SetStaticIPAddress(NetworkIF netIF, string ipaddress)
		{
			try
			{
				// access  Windows Management Instrumentation (WMI)
				ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");

				// get all adapter's configuration (wired + wireless, enabled + disabled)
				ManagementObjectCollection moc = mc.GetInstances();

				foreach (ManagementObject objMO in moc) 
				{   // scan all the objects
					bool find = false;
					bool subFind = false;

					foreach (PropertyData turn in objMO.Properties)
					{   // scan all the properties
						if (turn.Name.Equals("Description"))
						{	//Find Description Property
							if (turn.Value != null)
							{
								// Matches when the WMI description contains the given one, unlike
								// SetInitialNetworkData, which requires an exact match; the MAC
								// check narrows the result.
								if (turn.Value.ToString().Contains(netIF.Description))
								{
									find = true;
								}
							}
						}
						if (turn.Name.Equals("MACAddress"))
						{	//Find MACAddress Property
							if (turn.Value != null)
							{
								if (turn.Value.ToString().Replace(":", "").Equals(netIF.MACAddress))
								{
									subFind = true;
								}
							}
						}
						if (find && subFind)
						{
                            // SetStaticIPEnabled will set ErrorCode to the WMI return value
                            if (!SetStaticIPEnabled(objMO, ipaddress, netIF.SubnetMask))
                            {
                                return false;
                            }
                            break;
                        }
					}
				}
			}
			catch (Exception ex)
			{
				strErrorInfo = ex.ToString();
				return	false;
			}
			return true;
		}

		/// <summary>
		/// Is connected with the network?
		/// </summary>
		/// <returns>ping is success or failure</returns>
		public bool CheckNWUConnect(string ipaddress)
		{
			// For checking network connection.
			System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
			System.Net.NetworkInformation.PingOptions pingOptions = new System.Net.NetworkInformation.PingOptions();
 
			try
			{
				// Ping successful status (Success = 0)
				if (ping.Send(ipaddress).Status != 0)
				{
					// Ping fail
					return false;
				}
			}
			catch(Exception )
			{
				return false;
			}
			return true;		
		}	
	}
}
