using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The forms share one thread's message loop and the one Localization.data of the output folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DP_STBL_Editor.Tests
{
    /// <summary>
    /// Reaches the forms' private handlers and controls, builds table and package files, and
    /// answers the modal dialogs that a handler opens, so that no test waits on one.
    /// </summary>
    internal static class TestHelper
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Members).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Calls an event handler as its menu item or button does.
        /// </summary>
        public static void Click(object target, string handler) => Call(target, handler, null, EventArgs.Empty);

        public static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Members).GetValue(target);

        public static void SetField(object target, string name, object value) => target.GetType().GetField(name, Members).SetValue(target, value);

        public static void PressOk(Form form) => ((Button)form.AcceptButton).PerformClick();

        /// <summary>
        /// Runs the action while a timer answers the modal forms it opens: message boxes are closed
        /// and counted, and each other form goes to the next step, or is closed when none is left.
        /// Returns the number of message boxes.
        /// </summary>
        public static int Modal(Action action, params Action<Form>[] steps)
        {
            List<Form> seen = new List<Form>();
            int messages = 0, step = 0;
            Exception error = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
                    {
                        seen.Add(form);
                        if (form.GetType().Name == "MessageBoxForm")
                            messages++;
                        else if (step < steps.Length)
                        {
                            // Run after the tick, so that the timer can answer a dialog the step
                            // opens. A form the step leaves open is closed, so no test waits on it.
                            Action<Form> answer = steps[step++];
                            form.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    answer(form);
                                }
                                catch (Exception failure)
                                {
                                    error = error ?? failure;
                                }
                                if (form.Visible)
                                    form.Close();
                            }));
                            continue;
                        }
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            if (error != null)
                throw error;
            return messages;
        }

        /// <summary>
        /// Answers an open or save file dialog with a path, as a user types it into the file name box.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A version 5 table: header, then key, flag, UTF-8 length and text for each entry.
        /// </summary>
        public static byte[] Stbl(params (uint Key, string Text)[] entries)
        {
            MemoryStream stream = new MemoryStream();
            using (BinaryWriter bw = new BinaryWriter(stream))
            {
                bw.Write(Encoding.ASCII.GetBytes("STBL"));
                bw.Write((ushort)5);
                bw.Write((byte)0);
                bw.Write((ulong)entries.Length);
                bw.Write((ushort)0);
                bw.Write((uint)entries.Sum(e => Encoding.UTF8.GetByteCount(e.Text) + 1));
                foreach (var entry in entries)
                {
                    byte[] text = Encoding.UTF8.GetBytes(entry.Text);
                    bw.Write(entry.Key);
                    bw.Write((byte)0);
                    bw.Write((ushort)text.Length);
                    bw.Write(text);
                }
            }
            return stream.ToArray();
        }

        public static Dictionary<uint, string> Table(params (uint Key, string Text)[] entries) => entries.ToDictionary(e => e.Key, e => e.Text);

        /// <summary>
        /// A DBPF 2.1 package whose index shares the group (0) and writes type and instance for each
        /// entry. Compression is 0 (stored), 0x5A42 (zlib) or 0xFFE0 (deleted).
        /// </summary>
        public static byte[] Package(params (uint Type, ulong Instance, byte[] Data, ushort Compression)[] resources)
        {
            MemoryStream body = new MemoryStream();
            MemoryStream index = new MemoryStream();
            BinaryWriter iw = new BinaryWriter(index);
            iw.Write(2U);
            iw.Write(0U);
            foreach (var resource in resources)
            {
                byte[] data = resource.Data;
                if (resource.Compression == 0x5A42)
                {
                    MemoryStream zlib = new MemoryStream();
                    zlib.Write(new byte[] { 0x78, 0x9C }, 0, 2);
                    using (DeflateStream deflate = new DeflateStream(zlib, CompressionMode.Compress, true))
                        deflate.Write(data, 0, data.Length);
                    // The reader leaves the Adler-32 unread.
                    zlib.Write(new byte[4], 0, 4);
                    data = zlib.ToArray();
                }
                iw.Write(resource.Type);
                iw.Write((uint)(resource.Instance >> 32));
                iw.Write((uint)resource.Instance);
                iw.Write((uint)(96 + body.Length));
                iw.Write((uint)data.Length | 0x80000000);
                iw.Write((uint)resource.Data.Length);
                iw.Write(resource.Compression);
                iw.Write((ushort)1);
                body.Write(data, 0, data.Length);
            }
            byte[] header = new byte[96];
            Encoding.ASCII.GetBytes("DBPF").CopyTo(header, 0);
            BitConverter.GetBytes(2U).CopyTo(header, 4);
            BitConverter.GetBytes(1U).CopyTo(header, 8);
            BitConverter.GetBytes((uint)resources.Length).CopyTo(header, 36);
            BitConverter.GetBytes((uint)index.Length).CopyTo(header, 44);
            BitConverter.GetBytes(3U).CopyTo(header, 60);
            BitConverter.GetBytes((uint)(96 + body.Length)).CopyTo(header, 64);
            return header.Concat(body.ToArray()).Concat(index.ToArray()).ToArray();
        }
    }
}

namespace DP_STBL_Editor.Tests
{
    /// <summary>
    /// A shown main window and a folder of its own for each test.
    /// </summary>
    public abstract class EditorTest : IDisposable
    {
        protected readonly string Dir = TestHelper.TempDir();
        protected readonly MainForm Form = new MainForm();

        protected EditorTest()
        {
            Form.Show();
        }

        public virtual void Dispose()
        {
            Form.Dispose();
            Directory.Delete(Dir, true);
        }

        protected DataGridView Grid => TestHelper.Field<DataGridView>(Form, "dgvStbl");

        /// <summary>
        /// The rows that Save and Export write.
        /// </summary>
        protected Dictionary<uint, string> Saved => (Dictionary<uint, string>)TestHelper.Call(Form, "GetSaveDataFromGridView");

        protected string Write(string name, byte[] data)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        protected string WriteXml(string name, string definitions)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, "<StblData><TextStringDefinitions>" + definitions + "</TextStringDefinitions></StblData>");
            return path;
        }

        /// <summary>
        /// File > Open on a table of three rows, returning the number of messages shown.
        /// </summary>
        protected int Open(string path = null)
        {
            path = path ?? Write("S4_220557DA_00000000_0012345678ABCDEF.stbl", TestHelper.Stbl((0x1111, "Hello"), (0x2222, "World"), (0x3333, "Third row")));
            return TestHelper.Modal(() => TestHelper.Click(Form, "mnuOpen_Click"), f => TestHelper.ChooseFile(f, path));
        }

        protected bool MenuEnabled(string name) => TestHelper.Field<ToolStripMenuItem>(Form, name).Enabled;
    }
}
