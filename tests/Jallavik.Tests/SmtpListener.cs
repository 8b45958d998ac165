/*
 * Runs a minimal SMTP server on the loopback address, at the port read from the ek_SMTPPort app
 * setting, so tests can inspect the mail sent by the code under test. The constructor starts
 * listening, and a background thread accepts connections. It hands each connection to its own
 * background thread, which walks the SMTP dialogue and records each message it receives. The
 * recorded mails are shared between those threads and the test, so every add and read goes through
 * a lock on the list. Dispose stops the listener, which ends the accept loop, while mail already
 * recorded stays readable.
 */
namespace Jallavik.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// A small SMTP server on this machine at the configured port that keeps every mail it is
    /// given, for as long as it is not disposed.
    /// </summary>
    public sealed class SmtpListener : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<ReceivedMail> mails = new List<ReceivedMail>();

        public SmtpListener()
        {
            // Only the loopback address is bound, so no other machine can connect; int.Parse
            // throws when the setting is absent or not a number.
            listener = new TcpListener(IPAddress.Loopback, int.Parse(ConfigurationManager.AppSettings["ek_SMTPPort"]));
            listener.Start();
            // Background threads do not keep the process alive once the tests finish.
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public List<ReceivedMail> Mails
        {
            get
            {
                lock (mails)
                {
                    // Returns a copy taken under the lock, so the caller can enumerate it while
                    // serving threads keep adding.
                    return mails.ToList();
                }
            }
        }

        public void Dispose()
        {
            // Stopping makes the blocked AcceptTcpClient throw SocketException, which Accept
            // treats as its end.
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                // The 220 greeting comes first, because a client waits for it before sending its
                // first command.
                writer.WriteLine("220 localhost");
                ReceivedMail mail = new ReceivedMail();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Upper-casing is only for matching commands; the original line is used for
                    // the recipient, so its case survives.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("RCPT TO:"))
                    {
                        // Substring(8) drops the eight characters of RCPT TO:, and the trim strips
                        // spaces and angle brackets, so RCPT TO: <user> gives user; each RCPT adds
                        // one recipient.
                        mail.To.Add(line.Substring(8).Trim(' ', '<', '>'));
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 end with <CRLF>.<CRLF>");
                        StringBuilder data = new StringBuilder();
                        // Message lines are read until a lone dot ends the data, and the dot line
                        // itself is not kept.
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            data.AppendLine(line);
                        }
                        mail.Data = data.ToString();
                        lock (mails)
                        {
                            mails.Add(mail);
                        }
                        // A fresh mail lets a second message on the same connection start with no
                        // recipients.
                        mail = new ReceivedMail();
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    // Every other command, such as HELO or MAIL FROM, gets 250 OK, and after DATA
                    // the same line acknowledges the stored message.
                    writer.WriteLine("250 OK");
                }
            }
        }
    }

    public sealed class ReceivedMail
    {
        public readonly List<string> To = new List<string>();
        public string Data;

        public string Subject
        {
            // Serve joined the data lines with AppendLine, so splitting on Environment.NewLine
            // gives them back; Substring(9) drops Subject: and its space, and First throws when
            // there is no Subject line.
            get { return Data.Split(Environment.NewLine).First(l => l.StartsWith("Subject: ")).Substring(9); }
        }
    }
}
