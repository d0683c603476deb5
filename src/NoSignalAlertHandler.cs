using System;

/// <summary>
/// Raised by RCReceiver after no_signal_alert_int_in_sec without data.
/// </summary>
public delegate void NoSignalAlertHandler(object sender, EventArgs e);
