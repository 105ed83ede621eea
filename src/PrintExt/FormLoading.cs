/*
 * Shows a small fixed-size window holding one label with a running message. It opens centered on
 * the screen and stays above other windows. It has no taskbar entry and no maximize or minimize
 * button, and its icon comes from the form's resources.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrintExt
{
	/// <summary>
	/// FormLoading の概要の説明です。
	/// </summary>
	public class FormLoading : System.Windows.Forms.Form
	{
		#region Designer variables
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Nothing shown assigns this container, so it stays null unless components are added,
		/// which Dispose checks.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region constructor and desructor
		//--------------------------------------------------
		//コンストラクタ
		//説　　　明：クラスのコンストラクタ
		//引　　　数：なし
		//戻　り　値：なし
		//--------------------------------------------------
		public FormLoading()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		//--------------------------------------------------
		//デスクトラクタ
		//説　　　明：クラスのデスクトラクタ
		//引　　　数：bool diaposing
		//戻　り　値：なし
		//--------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose; from the finalizer, disposing
			// is false and only the base class cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Windows フォーム デザイナで生成されたコード
		//--------------------------------------------------
		//メソッド名：InitializeComponent
		//概　　　要：デザイナ サポートに必要なメソッドです。 
		//			  このメソッドの内容をコード エディタで変更
		//			  しないでください。
		//引　　　数：なし
		//戻　り　値：なし
		//--------------------------------------------------
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoading));
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "実行中です......";
			// 
			// FormLoading
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(341, 40);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLoading";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "実行中";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
