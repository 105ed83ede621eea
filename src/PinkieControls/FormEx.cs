/*
 * Fades the form in when it opens: outside the designer, OnLoad sets Opacity to zero and starts a
 * timer. Each tick raises Opacity by Interval divided by FadeTime and stops the timer once Opacity
 * reaches 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PinkieControls
{
	/// <summary>
	/// FormEx の概要の説明です。
	/// </summary>
	public class FormEx : System.Windows.Forms.Form
	{
		private float fadeTime = 10;
		[Browsable(true)]
			[DefaultValue(1d)]
			public float FadeTime 
		{
			get { return this.fadeTime; }
			set { this.fadeTime = value; }
		}

		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.Container _components = null;

		public FormEx()
		{

			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(_components != null)
				{
					_components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this._components);
			this.timer.Tick += new System.EventHandler(timer_Tick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
      this.Name = "FormEx";
      this.Text = "Form1";
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			if (!this.DesignMode)
			{
				this.Opacity = 0;
				this.timer.Enabled = true;
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// FadeTime is compared against Interval, which is in milliseconds; for example,
			// FadeTime 1000 with Interval 100 adds 0.1 per tick and reaches full opacity after ten
			// ticks.
			this.Opacity += this.timer.Interval / this.fadeTime;
			this.timer.Enabled = this.Opacity < 1;
		}

	}
}
