/*
 * Delegate signatures for data, update and error notifications; the error one also carries the
 * Exception.
 */
using System;

namespace DataReader
{
    public delegate void DataReceived(object sender);
    public delegate void ErrorEvent(object sender, Exception ex);
    public delegate void UpdateReceived(object sender);
}
