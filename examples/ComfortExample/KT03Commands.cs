/*
 * Adds a KT03 keypad with pages to a configuration, opens a page in a design and simulation
 * window, and round-trips the keypad through its encoded image. FindKT03 gives the other commands
 * the first KT03, and it fails unless that keypad has a page. PageWindow shows the DrawArea of the
 * current page in its canvas and hooks it up: tools, edit commands, a property grid for the
 * selection, and page switching. A request that a simulated click would send only goes to the
 * status line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Comfort;

namespace ComfortExample
{
	/// <summary>
	/// The KT03 touch-screen keypad's jobs: add a keypad, design and simulate its pages, encode its image.
	/// </summary>
	partial class Program
	{
		[Command("add-kt03", "<file.cclx> [page]...")]
		static void AddKT03(string[] args)
		{
			Configuration configuration = Load(args[0]);
			// The first KT03 is used; only when none exists is one created as number 1 and
			// appended to the keypad array.
			KT03 kt03 = configuration.Keypads.OfType<KT03>().FirstOrDefault();
			if (kt03 == null)
			{
				kt03 = new KT03(configuration) { Number = 1, Name = "Keypad01" };
				configuration.Keypads = configuration.Keypads.Concat(new Keypad[] { kt03 }).ToArray();
				configuration.UpdateKeypads();
			}
			// Without page names a single page named Page1 is added.
			foreach (string name in args.Length > 1 ? args.Skip(1) : new[] { "Page1" })
				kt03.Pages.Add(new KT03Page { Name = name });
			// An empty home page becomes the first page, so a fresh keypad opens on Page1.
			if (kt03.HomePage == "")
				kt03.HomePage = kt03.Pages[0].Name;
			Save(configuration, args[0]);
			Console.WriteLine("{0}: pages {1}", kt03.Name, string.Join(", ", kt03.Pages));
		}

		[Command("page", "<file.cclx> [page]")]
		static void Page(string[] args)
		{
			Configuration configuration = Load(args[0]);
			KT03 kt03 = FindKT03(configuration);
			kt03.ScaleScreen = 2;
			configuration.SetParent();
			// With no name the first page is shown; FindKT03 has made sure one exists.
			KT03Page page = args.Length > 1 ? kt03.Pages.Find(p => p.Name == args[1]) : kt03.Pages[0];
			if (page == null)
				throw new Exception("No page " + args[1]);
			// Windows Forms and its dialogs want a single-threaded apartment, which Main does not have.
			Thread thread = new Thread(() => Application.Run(new PageWindow(page, () => Save(configuration, args[0]))));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// Join holds the command until the window closes.
			thread.Join();
		}

		[Command("kt03", "<file.cclx>")]
		static void EncodeKT03(string[] args)
		{
			Configuration configuration = Load(args[0]);
			KT03 kt03 = FindKT03(configuration);
			List<IoMapRange> ranges = new List<IoMapRange>();
			// Encode fills the range list with the I/O map ranges of the keypad.
			kt03.Encode(ranges);
			IoMapRange.Consolidate(ranges);
			Console.WriteLine("{0} encoded: {1} bytes in {2} ranges", kt03.Name, IoMapRange.GetTotalLength(ranges), ranges.Count);

			// The new keypad gets only the encoded image, so the pages printed come from decoding
			// alone.
			KT03 decoded = new KT03(configuration) { Image = kt03.Image };
			decoded.Decode();
			Console.WriteLine("decoded: {0}, home page {1}", decoded.Orientation, decoded.HomePage);
			foreach (KT03Page page in decoded.Pages)
			{
				Console.WriteLine(page.Name);
				foreach (DrawObject drawObject in page.GraphicsList.DrawObjects)
					Console.WriteLine("\t{0} {1}", drawObject.GetType().Name, drawObject.EnclosingRectangle);
			}
		}

		static KT03 FindKT03(Configuration configuration)
		{
			KT03 kt03 = configuration.Keypads.OfType<KT03>().FirstOrDefault();
			// Callers rely on this to index Pages[0] safely.
			if (kt03 == null || kt03.Pages.Count == 0)
				throw new Exception("No KT03 page; add one with add-kt03");
			return kt03;
		}

		/// <summary>
		/// A KT03 page in design mode (tools, undo and redo, properties) or in simulation. There is no panel, so the
		/// requests a click would send are shown in the status line.
		/// </summary>
		class PageWindow : Form
		{
			KT03Page page;
			readonly Panel canvas = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
			readonly PropertyGrid properties = new PropertyGrid { Dock = DockStyle.Right, Width = 260 };
			readonly ToolStripButton simulation = new ToolStripButton("Simulation") { CheckOnClick = true };
			readonly ToolStripStatusLabel status = new ToolStripStatusLabel();

			public PageWindow(KT03Page page, Action save)
			{
				Size = new Size(960, 640);
				ToolStrip tools = new ToolStrip();
				foreach (DrawArea.DrawToolType tool in Enum.GetValues(typeof(DrawArea.DrawToolType)))
					tools.Items.Add(tool.ToString(), null, (s, e) => SelectTool(tool));
				ToolStrip commands = new ToolStrip();
				commands.Items.Add("Delete", null, (s, e) => Area.DeleteSelection());
				commands.Items.Add("Undo", null, (s, e) => Area.Undo());
				commands.Items.Add("Redo", null, (s, e) => Area.Redo());
				commands.Items.Add("Front", null, (s, e) => Area.MoveSelection(true));
				commands.Items.Add("Back", null, (s, e) => Area.MoveSelection(false));
				commands.Items.Add(simulation);
				commands.Items.Add("Save", null, (s, e) => { save(); status.Text = "Saved"; });
				// Showing the same page again applies the new mode to its DrawArea.
				simulation.CheckedChanged += (s, e) => ShowPage(this.page);
				// Redraws so a value changed in the grid shows on the page.
				properties.PropertyValueChanged += (s, e) => Area.Invalidate();
				StatusStrip statusStrip = new StatusStrip();
				statusStrip.Items.Add(status);
				Controls.Add(canvas);
				Controls.Add(properties);
				Controls.Add(tools);
				Controls.Add(commands);
				Controls.Add(statusStrip);
				// The page field is still null here, so ShowPage has no earlier page to unhook.
				ShowPage(page);
			}

			DrawArea Area
			{
				// Area follows the page field, so after a page switch it is the new page's Screen.
				get { return page.Screen; }
			}

			void SelectTool(DrawArea.DrawToolType tool)
			{
				// The image tool asks for a file first; cancelling leaves the previous tool
				// active.
				if (tool == DrawArea.DrawToolType.Image)
				{
					OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.png;*.jpg;*.gif" };
					if (dialog.ShowDialog(this) != DialogResult.OK)
						return;
					Area.ImageFile = dialog.FileName;
				}
				Area.ActiveTool = tool;
			}

			void ShowPage(KT03Page shown)
			{
				// The previous page leaves simulation and loses the mouse-up handler, so only the
				// shown page reports selections.
				if (page != null)
				{
					page.Screen.Simulation = false;
					page.Screen.MouseUp -= Area_MouseUp;
				}
				page = shown;
				canvas.Controls.Clear();
				canvas.Controls.Add(Area);
				Area.Simulation = simulation.Checked;
				// The lambda reads the page field when it runs, so it names the page shown at that
				// moment.
				Area.RequestUcm = (request, reply) => status.Text = string.Format("Request {0} (expects {1}) not sent, no panel; showing {2}", request, reply, page.Name);
				Area.SwitchPage = SwitchPage;
				Area.MouseUp += Area_MouseUp;
				Text = string.Format("{0} - {1} ({2})", page.ParentKT03.Name, page.Name, simulation.Checked ? "simulation" : "design");
				status.Text = page.Name + (simulation.Checked ? ": click the objects" : ": pick a tool and draw; drag to move, handles to resize");
			}

			void SwitchPage(string name)
			{
				// A name that matches no page only shows a status message.
				KT03Page target = page.ParentKT03.Pages.Find(p => p.Name == name);
				if (target == null)
					status.Text = "Page jump to " + name;
				else
					ShowPage(target);
			}

			void Area_MouseUp(object sender, MouseEventArgs e)
			{
				// In design mode the grid update is posted to run after the current mouse-up
				// processing, showing the first selected object, or nothing when none is selected.
				if (!simulation.Checked)
					BeginInvoke((Action)(() => properties.SelectedObject = Area.GraphicsList.Selection.FirstOrDefault()));
			}
		}
	}
}
