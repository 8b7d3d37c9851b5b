using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;

namespace MouseWatcher
{
	public class MouseWatcher : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Timers.Timer timer;

		private System.ComponentModel.Container components = null;

		private bool moveIt = false;
		private int height = 100;
		private int width = 100;

		private System.Windows.Forms.MenuItem moveMenuItem;
		private Watcher theWatcher;

		public MouseWatcher()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (timer != null)
				{
					timer.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.moveMenuItem = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.exitMenuItem,
																						 this.moveMenuItem});
			//
			// exitMenuItem
			//
			this.exitMenuItem.Index = 0;
			this.exitMenuItem.Text = "Exit";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			//
			// moveMenuItem
			//
			this.moveMenuItem.Index = 1;
			this.moveMenuItem.Text = "Move";
			this.moveMenuItem.Click += new System.EventHandler(this.moveMenuItem_Click);
			// 
			// MouseWatcher
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(112, 131);
			this.ContextMenu = this.contextMenu1;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MouseWatcher";
			// Set before the window is made: set in Load, it made Mono make the window anew, and the
			// timer's ticks in that gap ran off the form's thread.
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseWatcher_MouseDown);
			this.Load += new System.EventHandler(this.MouseWatcher_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseWatcher_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseWatcher_MouseMove);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]

		static void Main() 
		{
			Application.Run(new MouseWatcher());
		}

		/// <summary>
		/// Elapsed is raised on the form's thread, since the form is the timer's SynchronizingObject;
		/// the pointer is mapped into client coordinates for the watcher.
		/// </summary>
		private void fire(Object sender, ElapsedEventArgs e)
		{
			Point thePoint = this.PointToClient(Cursor.Position);
			theWatcher.watchLocation = thePoint;
			this.Refresh();
		}


		private void MouseWatcher_Load(object sender, System.EventArgs e)
		{
			// configure the window
			this.TopMost = true;
			this.SetVisibleCore(true);

			// how BIG do you want to make this?
			this.SetBounds(0, 0, this.width, this.height);

			// make it round
			GraphicsPath path = new GraphicsPath();
			// Same size as the bounds, so the Region clips the window to a full circle.
			path.AddEllipse(0, 0, this.width, this.height);
			this.Region = new Region(path);
      
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			theWatcher = new Watcher();

			// 15 ms, about the system clock's tick on Windows: a shorter interval floods the
			// message loop, which then never reaches mouse input.
			timer = new System.Timers.Timer(15);
			timer.SynchronizingObject = this;
			timer.Elapsed+=new  ElapsedEventHandler(fire);
			timer.Start();
		}
	
		protected override void OnPaint(PaintEventArgs pe)
		{
			theWatcher.draw(pe.Graphics);
		}

		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			Thread newThread  = new Thread(new ThreadStart(this.runAndExit));
			newThread.Start();
		}
		
		/// <summary>
		/// Runs on its own thread; each step's form calls are invoked on the form's thread.
		/// </summary>
		private void runAndExit()
		{
			// Stops the tracking ticks so they no longer overwrite watchLocation during the exit
			// animation.
			timer.Close();
			Random rnd = new Random();
			// spin off a few times
			int r;

			for (r = 0; r < 100; r++)
			{
				this.Invoke(new MethodInvoker(delegate
				{
					this.Left = rnd.Next(600);
					this.Top = rnd.Next(600);
				}));
				Thread.Sleep(10);
			}
			
			// then go to the upper corner
			for (int c = 0; c < 100; c++)
			{
				this.Invoke(new MethodInvoker(delegate
				{
					this.Left = r - c;
					this.Top = r - c;
				}));
				Thread.Sleep(10);
			}
			
			
			// shrink...
			for (r = 0; r < 50; r++)
			{
				this.Invoke(new MethodInvoker(delegate
				{
					theWatcher.watchLocation = new System.Drawing.Point(rnd.Next(100), rnd.Next(100));
					this.Refresh();

					GraphicsPath path = new GraphicsPath();
					// Insets the ellipse by r on every side: at r = 49 it is a 2x2 circle at (49,49)
					// inside the 100x100 window.
					path.AddEllipse(r, r, (this.width-(2*r)), (this.height-(2*r)));
					this.Region = new Region(path);
					path.Dispose();
				}));
				Thread.Sleep(100);
			}
			this.Invoke(new MethodInvoker(this.Close));
		}

		private void moveMenuItem_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Click on the application and drag it to where ever you want");
		}

		private void MouseWatcher_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any mouse button starts a drag, which lasts until MouseUp.
			moveIt = true;
		}

		private void MouseWatcher_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if  (moveIt)
			{
				Point newLoc = this.PointToScreen(new Point(e.X,e.Y));
				// Centres the window on the pointer: a pointer at screen (500,300) puts the
				// top-left corner at (450,250).
				this.SetBounds(newLoc.X - this.width/2, newLoc.Y - this.height/2, this.width, this.height);
			}
		}

		private void MouseWatcher_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			moveIt = false;
		}
	}
}
