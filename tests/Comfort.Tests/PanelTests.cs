using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Comfort;
using ComfortPanelStandIn;
using Xunit;

namespace Comfort.Tests
{
	public class PanelTests : IDisposable
	{
		readonly Panel standIn = new Panel();
		readonly ComfortPanel panel;

		public PanelTests()
		{
			standIn.Codes["1234"] = 1;
			int port = standIn.Start(0);
			panel = new ComfortPanel(ComfortPanel.ConnectionType.Network, "127.0.0.1:" + port, Handshake.None, null);
			// Keeps the lines the panel receives in Responses, which SwitchedOutputIsReported
			// checks.
			panel.SaveResponses = true;
			panel.Connect();
		}

		public void Dispose()
		{
			panel.Disconnect();
			standIn.Stop();
		}

		[Fact]
		public void LoginTakesTheStandInsCodeAndRefusesAWrongOne()
		{
			Assert.Equal(ComfortPanel.UcmError.NoAuth, panel.Login("9999", false));
			Assert.Equal(ComfortPanel.LoginStatus.Logout, panel.Status);
			Assert.Equal(ComfortPanel.UcmError.Success, panel.Login("1234", false));
			Assert.Equal(ComfortPanel.LoginStatus.User, panel.Status);
			Assert.Equal(1, panel.LoggedinUserNo);
			// Each Disconnect drops the link, and the next Login connects again, five times over.
			for (int i = 0; i < 5; i++)
			{
				panel.Disconnect();
				Assert.Equal(ComfortPanel.UcmError.Success, panel.Login("1234", false));
			}
			panel.Disconnect();
		}

		[Fact]
		public void SwitchedOutputIsReported()
		{
			panel.Login("1234", false);
			// The overload with a bool sends without naming a reply to wait for. The queries after
			// it wait up to 2000 ms for a reply with the prefix given and return the whole line.
			panel.RequestUcm("O!0301", false);
			Assert.Equal("O?0301", panel.RequestUcm("O?03", "O?", 2000));
			Assert.Equal("Y?0400", panel.RequestUcm("Y?", "Y?", 2000));
			Assert.Contains("OP0301", panel.Responses);
		}

		[Fact]
		public void WrittenBlockReadsBackWithChecksum()
		{
			panel.Login("1234", false);
			StringBuilder block = new StringBuilder("DL012004A1B2C3D4");
			// StoreChecksum appends the checksum, so the block read back must match it character
			// for character.
			Util.StoreChecksum(block);
			Assert.Equal("OK", panel.RequestUcm(block.ToString(), "OK", 2000));
			string upload = panel.RequestUcm("UL012004", "DL", 2000);
			Assert.Equal(block.ToString(), upload);
			Assert.True(Util.VerifyChecksum(upload));
		}

		[Fact]
		public void BlockWithBadChecksumIsRefused()
		{
			panel.Login("1234", false);
			// The reply is returned even though it does not start with the expected "OK", and
			// LastError marks it invalid. The upload that follows shows the block was not stored.
			Assert.Equal("NA", panel.RequestUcm("DL012004A1B2C3D400", "OK", 2000));
			Assert.Equal(ComfortPanel.UcmError.InvalidResponse, panel.LastError);
			Assert.Equal("DL01200400000000DB", panel.RequestUcm("UL012004", "DL", 2000));
		}

		[Fact]
		public void LostConnectionIsReported()
		{
			panel.Login("1234", false);
			standIn.Stop();
			Assert.Null(panel.RequestUcm("S?", "S?", 300));
			Assert.False(panel.Connected);
			Assert.Null(panel.RequestUcm("S?", "S?", 300));
			Assert.Equal(ComfortPanel.UcmError.NoConnection, panel.LastError);
		}

		[Fact]
		public void ConnectionClosedMidReplyIsReported()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			ComfortPanel dropped = new ComfortPanel(ComfortPanel.ConnectionType.Network, "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, Handshake.None, null);
			dropped.Connect();
			TcpClient client = listener.AcceptTcpClient();
			// Only one client is needed, so the listener stops after accepting it.
			listener.Stop();
			Task.Run(() =>
			{
				// Reads the login request, writes three bytes ending in the expected LU prefix and
				// closes the socket. RequestUcm must return null rather than that fragment.
				client.GetStream().Read(new byte[256], 0, 256);
				client.GetStream().Write(Encoding.ASCII.GetBytes("\u0003LU"), 0, 3);
				client.Close();
			});
			Assert.Null(dropped.RequestUcm("LI1234", "LU", 500));
			Assert.False(dropped.Connected);
		}
	}
}
