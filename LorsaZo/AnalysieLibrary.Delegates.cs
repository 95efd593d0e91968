using System;
using System.ComponentModel;

namespace LorsaZo
{
  public partial class AnalysieLibrary : IDisposable
  {
    /// <summary>
    /// ProgressChangedイベント用のデリゲート
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ProgressChangedEventHandler(object sender, System.ComponentModel.ProgressChangedEventArgs e);

    /// <summary>
    /// RunWorkerCompletedイベント用のデリゲート
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void RunWorkerCompletedEventHandler(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);
  }
}
