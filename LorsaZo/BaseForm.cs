/*
 * Base form for other windows: its constructor sets a fixed 684x462 client area with no
 * auto-scaling, centers the form on screen and loads its icon from resources, and Dispose releases
 * the component container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
	/// <summary>
	/// フォームの基底クラス
	/// </summary>
	public class BaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Never assigned in InitializeComponent, so it stays null and Dispose must check for null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public BaseForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			// Runs even when disposing is false, so the base Form always releases its own
			// resources.
			base.Dispose(disposing);
		}


		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
			this.SuspendLayout();
			// 
			// BaseForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(684, 462);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BaseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BaseForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
