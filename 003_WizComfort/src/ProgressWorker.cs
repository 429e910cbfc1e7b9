/*
 * Runs a caller-supplied action on a BackgroundWorker while a modal ProgressForm is shown, and
 * reports whether the action finished. The action calls UpdateProgress to move the bar and learn
 * of cancellation, or Abort to show a message and stop. ProgressChanged and RunWorkerCompleted are
 * raised through the synchronization context of the thread that called Run, where they update or
 * close the form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WizComfort
{
  public class ProgressWorker
  {
    public string CancelText
    {
      get { return cancelText; }
      set { cancelText = value; }
    }

    /// <summary>
    /// Returns true only when the dialog ends with OK, which needs the action to complete without
    /// Abort or an exception. Cancel only requests cancellation; the action keeps running until it
    /// sees UpdateProgress return false.
    /// </summary>
    public bool Run(ProgressWorkerDoWork doWork)
    {
      this.doWork = doWork;

      frm = new ProgressForm();
      if (cancelText != null)
      {
        frm.CancelText = cancelText;
      }

      worker = new BackgroundWorker();
      worker.WorkerReportsProgress = true;
      worker.WorkerSupportsCancellation = true;
      worker.DoWork += new DoWorkEventHandler(worker_DoWork);
      worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
      worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
      worker.RunWorkerAsync();

      if (frm.ShowDialog() == DialogResult.Cancel)
      {
        worker.CancelAsync();
        return false;
      }
      else
      {
        return true;
      }
    }

    void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // A ProgressInfo updates the dialog; a string comes from Abort and is shown in a message box
      // before cancellation is requested.
      if (e.UserState is ProgressInfo)
      {
        ProgressInfo info = e.UserState as ProgressInfo;
        frm.UpdateInfo(info);
      }
      else if (e.UserState is string)
      {
        System.Windows.Forms.MessageBox.Show((string)e.UserState);
        // Abort asynchronous operation
        worker.CancelAsync();
      }
    }

    void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Abort or an exception in the action gives Cancel, so Run returns false; otherwise OK.
      frm.DialogResult = (aborted || e.Error != null) ? DialogResult.Cancel : DialogResult.OK;
      frm.Close();
    }

    void worker_DoWork(object sender, DoWorkEventArgs e)
    {
      doWork();
    }

    /// <summary>
    /// Returns false once cancellation is pending so the action can stop; reports only when the
    /// info differs from the last sent, keeping a clone so later edits to the same object still
    /// count as new. Run must have created the worker first.
    /// </summary>
    public bool UpdateProgress(ProgressInfo progressInfo)
    {
      if (worker.CancellationPending)
      {
        // Asyc operations were cancelled. Return to main thread and check worker.CancellationPending
        return false;
      }
      else if (!Comfort.Util.IsEqual(progressInfo, lastProgressInfo))
      {
        worker.ReportProgress(progressInfo.Percent, progressInfo);
        lastProgressInfo = (ProgressInfo)Comfort.Util.Clone(progressInfo);
      }
      return true;
    }

    /// <summary>
    /// The message travels to the UI, where it is shown and cancellation requested; the action must
    /// still return for the dialog to close.
    /// </summary>
    public void Abort(string message)
    {
      aborted = true;
      worker.ReportProgress(0, message);
    }

    private BackgroundWorker worker;
    private ProgressForm frm;
    private string cancelText;
    private ProgressWorkerDoWork doWork;
    private bool aborted;
    private ProgressInfo lastProgressInfo;
  }

  public delegate void ProgressWorkerDoWork();

  [System.Serializable]
  public class ProgressInfo
  {
    public ProgressInfo(int percent, string message, string title)
    {
      Percent = percent;
      Message = message;
      Title = title;
    }

    public int Percent { get; set; }
    public string Message { get; set; }
    public string Title { get; set; }
  }
}
