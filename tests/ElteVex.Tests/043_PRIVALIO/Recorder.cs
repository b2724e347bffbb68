using System;
using System.Collections.Generic;
using System.Reflection;
using DordeLix;

namespace Tests_PRIVALIO
{
    // Test spy: puts itself in front of the write function Protocol took from InterruptTransfer.dll, keeping a copy
    // of every report before handing it on.
    class Recorder
    {
        readonly Delegate m_write;
        readonly List<byte[]> m_reports = new List<byte[]>();

        Recorder(Delegate write) { m_write = write; }

        // The reports list of the recorder in place, which comes anew after Protocol (re)loads the DLL.
        public static List<byte[]> Attach(Protocol protocol)
        {
            FieldInfo field = typeof(Protocol).GetField("m_InterruptTransfer_Write", BindingFlags.NonPublic | BindingFlags.Instance);
            var write = (Delegate)field.GetValue(protocol);
            if (write.Target is Recorder current)
                return current.m_reports;
            var recorder = new Recorder(write);
            field.SetValue(protocol, Delegate.CreateDelegate(field.FieldType, recorder, typeof(Recorder).GetMethod(nameof(Write), BindingFlags.NonPublic | BindingFlags.Instance)));
            return recorder.m_reports;
        }

        bool Write(IntPtr device, byte reportId, byte[] report)
        {
            lock (m_reports)
                m_reports.Add((byte[])report.Clone());
            return (bool)m_write.DynamicInvoke(device, reportId, report);
        }
    }
}
