/*
 * Drives a panel link over a serial port, a TCP connection or an FTDI USB device and turns each
 * text command into a blocking request and reply. Callers go through RequestUcm, which puts a
 * UcmRequest on requestQueue, wakes the background worker and waits on requestCompleted. The
 * worker loop polls ReadLine, matches each line against currentRequest by prefix, resends on
 * timeout or an "NA" reply, and posts a UcmResponse to responseQueue. Connect must run before any
 * request, or RequestUcm reports NoConnection; Login calls Connect itself when needed. Login,
 * GetPanelInfo and the other helpers build commands and parse the two-character hex fields of
 * their replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using FTD2XX_NET;

namespace Comfort
{
	/// <summary>
	/// Carries one line of traffic as the UserState of ProgressChanged: Send is true for lines
	/// passed to Write and false for lines the worker read.
	/// </summary>
	public class UcmData
	{
		public string Message;
		public bool Send;

		public UcmData(string message, bool send)
		{
			this.Message = message;
			this.Send = send;
		}
	}

	/// <summary>
	/// One queued command; ExpectedResponse is matched as a prefix of incoming lines, and a null
	/// ExpectedResponse makes the request fire-and-forget: ProcessRequest clears it right after
	/// sending and RequestUcm returns "" without waiting.
	/// </summary>
	public class UcmRequest
	{
		public enum RequestType { Single, Download, Upload, DownloadVocab }

		public RequestType Type;
		public string Message;
		public string ExpectedResponse;
		public byte[] Buffer;
		/// <summary>
		/// Milliseconds allowed per attempt, counted from StartTime, which ProcessRequest resets on
		/// every send.
		/// </summary>
		public int Timeout;
		public DateTime StartTime;
		public bool Cancelled;
		/// <summary>
		/// Retried counts failed attempts against Retries; with Retries 3 the command is sent,
		/// resent after the first and second timeout or "NA", and answered with a failure when
		/// Retried reaches 3.
		/// </summary>
		public int Retried;
		public int Retries;

		public UcmRequest(string message, string expectedResponse, int timeout) : this(message, expectedResponse, timeout, 3) { }

		public UcmRequest(string message, string expectedResponse, int timeout, int retries)
		{
			this.Type = RequestType.Single;
			this.Message = message;
			this.ExpectedResponse = expectedResponse;
			this.Timeout = timeout;
			this.Retries = retries;
		}
	}

	/// <summary>
	/// Result the worker hands back to RequestUcm; Message is null for NoResponse and WriteError
	/// results.
	/// </summary>
	public class UcmResponse
	{
		public UcmRequest Request;
		public string Message;
		public ComfortPanel.UcmError Status;

		public UcmResponse(UcmRequest request, string message, ComfortPanel.UcmError status)
		{
			this.Request = request;
			this.Message = message;
			this.Status = status;
		}
	}

	public class ComfortPanel
	{
		public enum ConnectionType { Serial, Network, USB }
		public enum LoginStatus { Logout, User, Engineer }
		public enum UcmError { Success, NoConnection, WriteError, NoResponse, InvalidResponse, NoAuth, NeedEngineer }

		/// <summary>
		/// Per-attempt timeout in milliseconds used by most helper requests.
		/// </summary>
		private const int standardTimeout = 5000;
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		private ConnectionType connectionType = ConnectionType.Serial;
		private SerialPort port;
		private string address;
		private Handshake handshake;
		private TcpClient tcpClient;
		private NetworkStream networkStream;
		private FTDI ftdiDevice;

		private int baudRate = 9600;
		private bool connected = false;

		private LoginStatus status = LoginStatus.Logout;
		private int loggedinUserNo;

		private int fileSystem;
		private int firmwareWordNumber;
		private int version;
		private int revision;
		/// <summary>
		/// Starts at 12, may be replaced by the "V?" reply in GetPanelInfo, and is forced back to
		/// 12 there for older UCM versions.
		/// </summary>
		private int maxTransferBytes = 12;
		private int dspType;
		private int sysVocabVersion;
		private int userVocabVersion;
		private int lcdTextVersion;
		private int lcdKpMinVersion;
		private int vocab;
		private bool vocabCustom;

		private int ucmType;
		private int ucmVersion;
		private int ucmRevision;
		private int ucmID;

		private UcmError lastError = UcmError.Success;

		/// <summary>
		/// When true, the worker thread appends every line it reads to responses.
		/// </summary>
		private bool saveResponses = false;
		private List<string> responses = new List<string>();

		/// <summary>
		/// Filled by RequestUcm and SetDateTime under its own lock and drained by the worker one
		/// request at a time.
		/// </summary>
		private readonly Queue<UcmRequest> requestQueue = new Queue<UcmRequest>();
		private readonly Queue<UcmRequest> secondaryRequestQueue = new Queue<UcmRequest>();
		/// <summary>
		/// Worker enqueues results here; RequestUcm keeps only the last entry it finds.
		/// </summary>
		private readonly Queue<UcmResponse> responseQueue = new Queue<UcmResponse>();
		/// <summary>
		/// Wakes the worker early from its 10 ms idle wait when a request is queued.
		/// </summary>
		private readonly AutoResetEvent requestQueued = new AutoResetEvent(false);
		/// <summary>
		/// Set by the worker each time currentRequest finishes, fails or is cancelled.
		/// </summary>
		private readonly AutoResetEvent requestCompleted = new AutoResetEvent(false);

		BackgroundWorker worker;
		/// <summary>
		/// Request currently sent and awaiting its reply, shared by the worker and caller threads;
		/// null while idle.
		/// </summary>
		UcmRequest currentRequest;

		/// <summary>
		/// Holds partial network or USB input between ReadLine calls so that a line split across
		/// reads is joined; cleared by Connect.
		/// </summary>
		private readonly StringBuilder sb = new StringBuilder();

		public ConnectionType Connection
		{
			get { return this.connectionType; }
		}

		public SerialPort Port
		{
			get { return this.port; }
			set { this.port = value; }
		}

		public string Address
		{
			get { return this.address; }
			set { this.address = value; }
		}

		public Handshake Handshake
		{
			get { return this.handshake; }
			set { this.handshake = value; }
		}

		public int BaudRate
		{
			get { return this.baudRate; }
			set { this.baudRate = value; }
		}

		public bool Connected
		{
			get { return this.connected; }
		}

		public LoginStatus Status
		{
			get { return this.status; }
		}

		public int LoggedinUserNo
		{
			get { return this.loggedinUserNo; }
			set {this.loggedinUserNo = value; }
		}

		public int FileSystem
		{
			get { return this.fileSystem; }
			set { this.fileSystem = value; }
		}

		public int FirmwareWordNumber
		{
			get { return this.firmwareWordNumber; }
		}

		public int Version
		{
			get { return this.version; }
		}

		public int Revision
		{
			get { return this.revision; }
		}

		public int MaxTransferBytes
		{
			get { return this.maxTransferBytes; }
		}

		public int DspType
		{
			get { return this.dspType; }
		}

		public int SysVocabVersion
		{
			get { return this.sysVocabVersion; }
		}

		public int UserVocabVersion
		{
			get { return this.userVocabVersion; }
		}

		public int LcdTextVersion
		{
			get { return this.lcdTextVersion; }
		}

		public int LcdKpMinVersion
		{
			get { return this.lcdKpMinVersion; }
		}

		public int Vocab
		{
			get { return this.vocab; }
		}
		
		public bool VocabCustom
		{
			get { return this.vocabCustom; }
		}

		public int UcmType
		{
			get { return this.ucmType; }
		}

		public int UcmVersion
		{
			get { return this.ucmVersion; }
		}

		public int UcmRevision
		{
			get { return this.ucmRevision; }
		}

		public int UcmID
		{
			get { return this.ucmID; }
		}

		public UcmError LastError
		{
			get { return this.lastError; }
		}

		public List<String> Responses
		{
			get { return this.responses; }
			set { this.responses = value; }
		}

		public bool SaveResponses
		{
			get { return this.saveResponses; }
			set { this.saveResponses = value; }
		}

		public ComfortPanel(ConnectionType connectionType, string address, Handshake handshake, EventHandler<ProgressChangedEventArgs> progressChanged)
			: this(connectionType, address, handshake, 9600, progressChanged)
		{
		}

		/// <summary>
		/// Only stores settings; nothing is opened until Connect or Login runs.
		/// </summary>
		public ComfortPanel(ConnectionType connectionType, string address, Handshake handshake, int baudRate, EventHandler<ProgressChangedEventArgs> progressChanged)
		{
			this.connectionType = connectionType;
			this.address = address;
			this.handshake = handshake;
			this.baudRate = baudRate;
			this.ProgressChanged += progressChanged;
		}

		/// <summary>
		/// Forwards to subscribers; the worker's ReportProgress also arrives here, and UserState is
		/// either a UcmData or a LoginStatus.
		/// </summary>
		private void progressChanged(Object sender, ProgressChangedEventArgs e)
		{
			if(ProgressChanged != null) ProgressChanged(sender, e);
		}

		/// <summary>
		/// Address means a serial port name, "host:port" or an FTDI serial number, depending on
		/// connectionType. After opening the link it clears all shared state and starts a fresh
		/// worker.
		/// </summary>
		public void Connect()
		{
			try
			{
				IPEndPoint endpoint;
				switch(this.connectionType)
				{
				case ConnectionType.Serial:
					this.port = new SerialPort(this.address, this.baudRate);
					this.port.Handshake = this.handshake;
					this.port.NewLine = "\r";
					this.port.Open();
					break;

				case ConnectionType.Network:
					// The address must split on ':' into exactly two parts with a numeric port, so
					// a bare host or an IPv6 literal fails here.
					string[] addr = address.Split(':');
					int port;
					if(addr.Length != 2 || !int.TryParse(addr[1], out port)) throw new Exception(string.Format("Invalid address: {0}", address));
					IPAddress ipaddress;
					try
					{
						// A host name resolves to its first address, but when that is IPv6 the
						// first IPv4 entry is preferred; with no IPv4 entry the IPv6 address is
						// kept.
						if(!IPAddress.TryParse(addr[0], out ipaddress))
						{
							IPHostEntry ipHostInfo = Dns.GetHostEntry(addr[0]);
							ipaddress = ipHostInfo.AddressList[0];
							if(ipaddress.AddressFamily == AddressFamily.InterNetworkV6)
							{
								for(int i = 1; i < ipHostInfo.AddressList.Length; i++)
								{
									if(ipHostInfo.AddressList[i].AddressFamily != AddressFamily.InterNetwork) continue;
									ipaddress = ipHostInfo.AddressList[i];
									break;
								}
							}
						}
					}
					catch(Exception ex)
					{
						// Any parse or DNS failure is reported as an invalid address.
						throw new Exception(string.Format("Invalid address: {0}", address));
					}
					endpoint = new IPEndPoint(ipaddress, port);
					tcpClient = new TcpClient();
					tcpClient.Connect(endpoint);
					// The stream owns the socket, so closing the stream also closes the socket.
					networkStream = new NetworkStream(tcpClient.Client, true);
					break;

				case ConnectionType.USB:
					ftdiDevice = new FTDI();
					FTDI.FT_STATUS status;
					status = ftdiDevice.OpenBySerialNumber(this.address);
					if(status != FTDI.FT_STATUS.FT_OK) throw new Exception(string.Format("Error opening USB UCM: {0}", status));
					ftdiDevice.SetBaudRate((uint)this.baudRate);
					ftdiDevice.SetFlowControl(0, 0, 0);
					ftdiDevice.SetDataCharacteristics(8, 0, 0);
					break;

				default:
					throw new Exception("Invalid connection type");
				}
				// Set only once the transport opened; any failure leaves connected false and
				// throws to the caller.
				this.connected = true;
			}
			catch(Exception ex)
			{
				throw;
			}

			// Clearing before the new worker starts stops it from consuming requests or partial
			// input left over from an earlier session.
			responseQueue.Clear();
			requestQueue.Clear();
			currentRequest = null;
			sb.Length = 0;

			// A new worker is created on every Connect; an older loop still running exits because
			// its sender no longer equals worker.
			worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.ProgressChanged += new ProgressChangedEventHandler(progressChanged);

			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Reports Logout even when not connected. Nulling worker ends the running loop, which then
		/// answers any pending request with WriteError. Write and ReadLine call this on I/O errors,
		/// so it can run on the worker thread.
		/// </summary>
		public void Disconnect()
		{
			this.status = LoginStatus.Logout;
			progressChanged(this, new ProgressChangedEventArgs(0, this.status));
			if(worker == null) return;
			worker.CancelAsync();
			worker = null;

			switch(this.connectionType)
			{
			case ConnectionType.Serial:
				if(this.port  != null)
				{
					this.port.Close();
					this.port = null;
				}
				break;

			case ConnectionType.Network:
				if(this.tcpClient != null)
				{
					if(networkStream != null) networkStream.Close();
					networkStream = null;
					if(tcpClient.Client != null) tcpClient.Client.Close();
					if(this.tcpClient != null) this.tcpClient.Close();
					this.tcpClient = null;
				}
				break;

			case ConnectionType.USB:
				if(this.ftdiDevice != null)
				{
					this.ftdiDevice.Close();
					this.ftdiDevice = null;
				}
				break;
			}

			this.connected = false;
		}

		public void Write(string message)
		{
			string writeMsg = string.Format("\u0003{0}\r", message);
			switch(this.connectionType)
			{
			case ConnectionType.Serial:
				try
				{
					this.port.WriteTimeout = 2000;
					this.port.Write(writeMsg);
				}
				catch(Exception ex)
				{
					this.Disconnect();
				}
				break;

			case ConnectionType.Network:
				try
				{
					byte[] buffer = Encoding.ASCII.GetBytes(writeMsg);
					networkStream.Write(buffer, 0, buffer.Length);
				}
				catch(Exception ex)
				{
					this.Disconnect();
				}
				break;

			case ConnectionType.USB:
				try
				{
					this.ftdiDevice.SetTimeouts(1000, 2000);
					byte[] buffer = Encoding.ASCII.GetBytes(writeMsg);
					UInt32 bytesWritten = 0;
					ftdiDevice.Write(buffer, buffer.Length, ref bytesWritten);
				}
				catch(Exception ex)
				{
					this.Disconnect();
				}
				break;
			}
			// Reported as sent after the write attempt, whatever its outcome.
			progressChanged(this, new ProgressChangedEventArgs(0, new UcmData(message, true)));
		}

		/// <summary>
		/// Non-blocking poll: returns null when nothing is waiting, otherwise one line with its
		/// first character and trailing CR removed. Any I/O error disconnects and returns null.
		/// </summary>
		private string ReadLine()
		{
			switch(this.connectionType)
			{
			case ConnectionType.Serial:
				try
				{
					port.ReadTimeout = 1000;
					// ReadLine waits up to 1000 ms for the "\r" NewLine set in Connect;
					// Substring(1) drops the leading frame character.
					if(port.BytesToRead == 0) return null;
					return port.ReadLine().Substring(1);
				}
				catch(Exception ex)
				{
					this.Disconnect();
					return null;
				}

			case ConnectionType.Network:
				try
				{
					byte[] buffer = new byte[256];
					// Returns early only when there is no partial line and no pending data; once
					// data is present, Read blocks until a CR arrives.
					if(sb.Length == 0 && (networkStream == null || !networkStream.DataAvailable)) return null;
					while(sb.ToString().IndexOf('\r') < 0)
					{
						int readBytes = networkStream.Read(buffer, 0, buffer.Length);
						// A zero-byte read means the peer closed the connection.
						if(readBytes == 0) throw new Exception("Connection closed");
						sb.Append(Encoding.ASCII.GetString(buffer, 0, readBytes));
					}
					int i = sb.ToString().IndexOf('\r');
					string s = sb.ToString().Substring(1, i - 1);
					sb.Remove(0, i + 1);
					return s;
				}
				catch(Exception ex)
				{
					this.Disconnect();
					return null;
				}

			case ConnectionType.USB:
				try
				{
					this.ftdiDevice.SetTimeouts(1000, 1000);

					UInt32 numAvailable = 0;
					this.ftdiDevice.GetRxBytesAvailable(ref numAvailable);
					// Nothing pending returns null at once; otherwise each pass reads whatever is
					// available until a CR is buffered.
					if(numAvailable == 0) return null;

					while(sb.ToString().IndexOf('\r') < 0)
					{
						this.ftdiDevice.GetRxBytesAvailable(ref numAvailable);

						UInt32 readBytes = 0;
						string s;
						ftdiDevice.Read(out s, numAvailable, ref readBytes);
						sb.Append(s);
					}
					int i = sb.ToString().IndexOf('\r');
					string s1 = sb.ToString().Substring(1, i - 1);
					sb.Remove(0, i + 1);
					return s1;
				}
				catch(Exception ex)
				{
					this.Disconnect();
					return null;
				}

			default:
				throw new Exception("Invalid connection type");
			}
		}

		/// <summary>
		/// Each pass waits up to 10 ms when idle, reads one line, resolves the current request,
		/// drops a cancelled one, starts the next queued request and checks the per-attempt
		/// timeout.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Comparing sender with worker ends this loop once Disconnect nulls the field or
			// Connect replaces it.
			while(sender == worker && !((BackgroundWorker)sender).CancellationPending)
			{
				if(this.currentRequest == null) requestQueued.WaitOne(10);
				if(sender != worker) break;

				string message = ReadLine();
				if(message != null)
				{
					((BackgroundWorker)sender).ReportProgress(0, new UcmData(message, false));

					if(saveResponses) responses.Add(message);

					if(currentRequest != null)
					{
						// Prefix match, so a request expecting "LU" completes on "LU01".
						if(message.StartsWith(currentRequest.ExpectedResponse))
						{
							lock(responseQueue) responseQueue.Enqueue(new UcmResponse(currentRequest, message, UcmError.Success));
							currentRequest = null;
							requestCompleted.Set();
						}
						else if(currentRequest.Message == "VP" && message == "OK")
						{
						}
						else if(message.StartsWith("NA"))
						{
							currentRequest.Retried++;
							if(currentRequest.Retried < currentRequest.Retries) this.ProcessRequest(currentRequest);
							else
							{
								lock(responseQueue) responseQueue.Enqueue(new UcmResponse(currentRequest, message, UcmError.InvalidResponse));
								currentRequest = null;
								requestCompleted.Set();
							}
						}
					}
					// Any line containing "LU00", requested or not, sets the status to Logout and
					// reports it.
					if(message.Contains("LU00"))
					{
						this.status = LoginStatus.Logout;
						progressChanged(this, new ProgressChangedEventArgs(0, this.status));
					}
				}

				// Honours AbortRequest: the request is dropped without a response, so a waiting
				// RequestUcm finds responseQueue empty and reports NoResponse.
				if(this.currentRequest != null && this.currentRequest.Cancelled)
				{
					currentRequest = null;
					requestCompleted.Set();
				}

				if(this.currentRequest == null && this.requestQueue.Count > 0)
				{
					lock(this.requestQueue)
					{
						// Requests cancelled by RequestUcm(message, true) are skipped while taking
						// the next one.
						while(this.requestQueue.Count > 0)
						{
							currentRequest = this.requestQueue.Dequeue();
							if(currentRequest == null || !currentRequest.Cancelled) break;
						}
					}
					if(currentRequest != null) this.ProcessRequest(currentRequest);
				}

				// Example: Timeout 5000 with Retries 3 allows about 15 seconds of attempts before
				// NoResponse is queued.
				if(this.currentRequest != null && (DateTime.Now - this.currentRequest.StartTime).TotalMilliseconds > this.currentRequest.Timeout)
				{
					currentRequest.Retried++;
					if(currentRequest.Retried < currentRequest.Retries) this.ProcessRequest(currentRequest);
					else
					{
						lock(responseQueue) responseQueue.Enqueue(new UcmResponse(currentRequest, null, UcmError.NoResponse));
						currentRequest = null;
						requestCompleted.Set();
					}
				}
			}
			// Requests still pending when the worker stops are answered with WriteError so a
			// caller blocked in RequestUcm returns. Once Connect has started a new worker, the
			// requests are its own.
			if(worker != null) return;
			if(currentRequest != null)
			{
				lock(responseQueue)
				{
					responseQueue.Enqueue(new UcmResponse(currentRequest, null, UcmError.WriteError));
					requestCompleted.Set();
				}
				currentRequest = null;
			}
			requestQueue.Clear();
		}

		/// <summary>
		/// Only sets the flag; the worker drops the request on its next pass, within about 10 ms
		/// when idle.
		/// </summary>
		public void AbortRequest()
		{
			if(currentRequest != null)
			{
				currentRequest.Cancelled = true;
			}
		}

		/// <summary>
		/// Sends are skipped once the worker is gone or cancelling; clearing currentRequest for a
		/// null ExpectedResponse lets the worker move straight on to the next queued request.
		/// </summary>
		private void ProcessRequest(UcmRequest request)
		{
			if(worker == null || worker.CancellationPending) return;

			request.StartTime = DateTime.Now;
			switch(request.Type)
			{
			case UcmRequest.RequestType.Single:
				if(request.Message != null) this.Write(request.Message);
				if(request.ExpectedResponse == null) this.currentRequest = null;
				break;
			}
		}

		/// <summary>
		/// Connects first if needed and succeeds at once when already Engineer, when User and
		/// engineer rights are not needed, or when pin is null. The "LU" reply decides the result:
		/// "LU00" gives NoAuth, "LU12" gives Engineer, and another reply gives User unless
		/// needEngineer was requested.
		/// </summary>
		public UcmError Login(string pin, bool needEngineer)
		{
			if(!this.connected)
			{
				try
				{
					this.Connect();
					this.status = LoginStatus.Logout;
				}
				catch(Exception ex)
				{
					return UcmError.NoConnection;
				}
			}
			if(this.status == LoginStatus.Engineer || this.status == LoginStatus.User && !needEngineer || pin == null) return UcmError.Success;

			this.loggedinUserNo = 0;
			string iMsg = string.Format("LI{0}", pin);
			string oMsg;
			oMsg = this.RequestUcm(iMsg, "LU", standardTimeout);
			// A missing reply returns the error that RequestUcm recorded.
			if(oMsg == null) return lastError;
			if(oMsg == "LU00") return UcmError.NoAuth;
			if(needEngineer && oMsg != "LU12") return UcmError.NeedEngineer;

			// The two characters after "LU" are read as a decimal user number, so "LU05" gives
			// user 5.
			int.TryParse(oMsg.Substring(2, 2), out this.loggedinUserNo);
			this.status = oMsg == "LU12" ? LoginStatus.Engineer : LoginStatus.User;
			progressChanged(this, new ProgressChangedEventArgs(0, this.status));
			return UcmError.Success;
		}

		/// <summary>
		/// Sends "LI" with no PIN and ignores the reply, then always reports Logout and
		/// disconnects.
		/// </summary>
		public void Logout()
		{
			if(this.status != LoginStatus.Logout)
			{
				string oMsg = this.RequestUcm("LI", "LU", standardTimeout);
				this.status = LoginStatus.Logout;
			}
			progressChanged(this, new ProgressChangedEventArgs(0, this.status));
			this.Disconnect();
		}

		/// <summary>
		/// Returns false only when the first reply is missing or shorter than 14 characters, or
		/// when a "V?" reply is too short; a missing later reply leaves those fields at their
		/// earlier values.
		/// </summary>
		public bool GetPanelInfo()
		{
			string oMsg = this.RequestUcm("UL000003", "DL000003", standardTimeout);
			if(oMsg == null) return false;
			if(oMsg.Length < 14) return false;
			this.fileSystem = Int32.Parse(oMsg.Substring(12, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
			string orgMsg = oMsg;
			oMsg = this.RequestUcm("V?", "V?", 10000);
			if(oMsg != null)
			{
				// When the first field of the "V?" reply is "00", the query is sent once more and
				// the second reply is used.
				if(oMsg.Substring(2, 2) == "00") oMsg = this.RequestUcm("V?", "V?", 10000);
				if(oMsg == null || oMsg.Length < 10) return false;
				this.firmwareWordNumber = Int32.Parse(oMsg.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				this.version = Int32.Parse(oMsg.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				this.revision = Int32.Parse(oMsg.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				this.fileSystem = Int32.Parse(oMsg.Substring(8, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				if(oMsg.Length >= 14)
				{
					this.maxTransferBytes = Int32.Parse(oMsg.Substring(10, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
					this.dspType = Int32.Parse(oMsg.Substring(12, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				}
			}

			// dspType, from "V?" or from an earlier call, decides whether the vocabulary comes
			// from a "v?" query or from the first reply.
			if(this.dspType == 1)
			{
				oMsg = this.RequestUcm("v?", "v?", standardTimeout);
				if(oMsg != null)
				{
					if(oMsg.Length >= 4)
					{
						vocab = Int32.Parse(oMsg.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
						// A first field of 254 sets vocabCustom and takes the vocabulary from the
						// next field when present.
						if(vocab == 254)
						{
							vocabCustom = true;
							if(oMsg.Length >= 6)
							{
							vocab = Int32.Parse(oMsg.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
							}
						}
						else
						{
							vocabCustom = false;
						}
					}

					if(oMsg.Length >= 10) {
						this.sysVocabVersion = Int32.Parse(oMsg.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
						this.userVocabVersion = Int32.Parse(oMsg.Substring(8, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
					}
					if(oMsg.Length >= 14) {
						this.lcdTextVersion = Int32.Parse(oMsg.Substring(10, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
						this.lcdKpMinVersion = Int32.Parse(oMsg.Substring(12, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
					}
				}
			}
			else
			{
				// Safe to index because orgMsg was checked above to be at least 14 characters.
				int v1 = Int32.Parse(orgMsg.Substring(8, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int v2 = Int32.Parse(orgMsg.Substring(10, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				if(v1 == 254)
				{
					vocabCustom = true;
					vocab = v2;
				}
				else
				{
					vocabCustom = false;
					vocab = v1;
				}
			}

			oMsg = this.RequestUcm("U?", "U?", standardTimeout);
			if(oMsg != null && oMsg.Length >= 8)
			{
				this.ucmType = Int32.Parse(oMsg.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				this.ucmVersion = Int32.Parse(oMsg.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				this.ucmRevision = Int32.Parse(oMsg.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				if(oMsg.Length >= 10) this.ucmID = Int32.Parse(oMsg.Substring(8, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				else this.ucmID = 17;
				// Example: version 5 revision 91 caps transfers at 12 bytes, while revision 92
				// keeps the value from "V?".
				if(this.ucmVersion < 5 || (this.ucmVersion == 5 && this.ucmRevision < 92)) this.maxTransferBytes = 12;
			}
			return true;
		}

		/// <summary>
		/// Reads one byte at the given address and tests it against mask; for address 0x1A2 it
		/// sends "UL01A201" and expects "DL01A201". No reply, a short reply or unparsable hex gives
		/// false.
		/// </summary>
		public bool NeedEngineerCodeToDownload(int address, byte mask)
		{
			string rsp = this.RequestUcm(string.Format("UL{0:X4}01", address), string.Format("DL{0:X4}01", address), standardTimeout);
			if(rsp == null || rsp.Length < 10) return false;

			byte status = 0;
			byte.TryParse(rsp.Substring(8, 2), System.Globalization.NumberStyles.HexNumber, null, out status);
			return ((status & mask) != 0);
		}

		public void SetDateTime()
		{
			DateTime now = DateTime.Now;
			// "SR01" is queued without waiting, ahead of the date request below.
			lock(requestQueue) requestQueue.Enqueue(new UcmRequest("SR01", null, 0));
			string expectRsp;
			// Panels below version 4 revision 175 answer the date command with "OK"; newer ones
			// echo "DT".
			if(this.version < 4 || (this.version == 4 && this.revision < 175)) expectRsp = "OK";
			else expectRsp = "DT";
			// Year as four digits, then month, day, hour, minute and second as two digits each: 14
			// digits after "DT".
			this.RequestUcm(string.Format("DT{0:d4}{1:d2}{2:d2}{3:d2}{4:d2}{5:d2}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second), expectRsp, standardTimeout);
		}

		/// <summary>
		/// Returns 0 or 1 from the "RA" reply and -1 for no reply or any other value; flag 10 sends
		/// "DA840A02".
		/// </summary>
		public int GetFlagStatus(int flagNumber)
		{
			string iMsg = string.Format("DA84{0:X2}02", flagNumber);
			string oMsg = this.RequestUcm(iMsg, "RA", standardTimeout);
			if(oMsg == null || oMsg.Length < 4) return -1;
			if(oMsg.Substring(2, 2) == "00") return 0;
			if(oMsg.Substring(2, 2) == "01") return 1;

			return -1;
		}

		public string RequestUcm(string message, string expectedResponse, int timeout)
		{
			return RequestUcm(message, expectedResponse, timeout, true);
		}

		public string RequestUcm(string message, string expectedResponse, int timeout, bool setWaitCursor)
		{
			return RequestUcm(message, expectedResponse, timeout, setWaitCursor, 3);
		}

		/// <summary>
		/// Calls are serialised by the lock. After queueing, it polls requestCompleted every 100 ms
		/// and stops early when disconnected, when the worker is idle with nothing queued, or after
		/// timeout × 3 milliseconds. For timeout 5000 that is 15000 ms, matching three attempts.
		/// </summary>
		public string RequestUcm(string message, string expectedResponse, int timeout, bool setWaitCursor, int retries)
		{
			lock(this)
			{
				int mSeconds = 0;
				if(!this.connected)
				{
					this.lastError = UcmError.NoConnection;
					return null;
				}
				requestCompleted.Reset();
				lock(requestQueue)
				{
					requestQueue.Enqueue(new UcmRequest(message, expectedResponse, timeout, retries));
					requestQueued.Set();
				}
				// Fire-and-forget requests return "" before any reply arrives, and lastError is
				// left unchanged.
				if(expectedResponse == null) return "";

				mSeconds = 0;
				Cursor saveCursor = Cursor.Current;
				if(setWaitCursor) Cursor.Current = Cursors.WaitCursor;
				while(!requestCompleted.WaitOne(100, false))
				{
					if(!connected) break;
					// Covers requests that finished without a response, such as cancelled ones.
					if(this.currentRequest == null && requestQueue.Count == 0) break;
					mSeconds += 100;
					if(mSeconds >= timeout * 3 && this.currentRequest != null)
					{
						//timed out!
						lock(responseQueue)
						{
							responseQueue.Clear();
							currentRequest = null;
							requestCompleted.Reset();
						}
						break;
					}
					if(setWaitCursor) Cursor.Current = Cursors.WaitCursor;
				}
				if(setWaitCursor) Cursor.Current = saveCursor;

				if(responseQueue.Count > 0)
				{
					UcmResponse response = null;
					lock(responseQueue)
					{
						// Only the last queued response is kept; earlier ones are discarded.
						while(responseQueue.Count > 0)
						{
							response = responseQueue.Dequeue();
						}
					}
					this.lastError = response.Status;
					return response.Message;
				}

				// Nothing was queued: timed out, disconnected or cancelled.
				this.lastError = UcmError.NoResponse;
				return null;
			}
		}

		/// <summary>
		/// With cancel set, queued requests whose first four characters match this message are
		/// marked cancelled, so both strings need at least four characters; the message is then
		/// sent fire-and-forget.
		/// </summary>
		public void RequestUcm(string message, bool cancel)
		{
			if(cancel)
			{
				lock(this.requestQueue)
				{
					foreach(UcmRequest req in this.requestQueue)
					{
						if(req.Message.Substring(0, 4) == message.Substring(0, 4)) req.Cancelled = true;
					}
				}
			}
			this.RequestUcm(message, null, 0);
		}

	}
}
