using System;
using System.ComponentModel;

namespace Comfort
{
    /// <summary>
    /// Delegate for progress changed.
    /// </summary>
    public delegate void ProgressChangedDelegate(object sender, ProgressChangedEventArgs e);
}
