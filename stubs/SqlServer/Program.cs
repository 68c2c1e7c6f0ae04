// Stand-in for Microsoft SQL Server, which cannot be had here: not the real server.
// It listens on 127.0.0.1:1433, speaks just enough TDS 7.4 to the System.Data.SqlClient of Mono
// (pre-login without encryption, LOGIN7 without checking the sign-in, SQL batches) and hands
// each batch on to an in-memory SQLite database, loaded at start from the T-SQL script that the
// first argument names.
// Usage: dotnet stubs/SqlServer/bin/SqlServer.dll PrintTest/App_Data/PrintTest.sql
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public static class Program
    {
        private const int PacketSize = 4096;
        private static readonly SqliteConnection SqliteDB = new SqliteConnection("Data Source=:memory:");

        public static void Main(string[] args)
        {
            SqliteDB.Open();
            using (SqliteCommand ScriptCommand = SqliteDB.CreateCommand())
            {
                // SQLite has no N'' literals: its strings are Unicode already.
                ScriptCommand.CommandText = Regex.Replace(File.ReadAllText(args[0]), @"(?<![\w'])N'", "'");
                ScriptCommand.ExecuteNonQuery();
            }

            TcpListener Listener = new TcpListener(IPAddress.Loopback, 1433);
            Listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
            while (true)
            {
                TcpClient Client = Listener.AcceptTcpClient();
                Task.Run(() => Serve(Client));
            }
        }

        private static void Serve(TcpClient Client)
        {
            using (Client)
            using (NetworkStream Stream = Client.GetStream())
            {
                try
                {
                    byte MessageType;
                    byte[] Message;
                    while ((Message = ReadMessage(Stream, out MessageType)) != null)
                    {
                        if (MessageType == 0x12)
                        {
                            Send(Stream, PreLoginAnswer());
                        }
                        else if (MessageType == 0x10)
                        {
                            Send(Stream, LoginAnswer(Message));
                        }
                        else if (MessageType == 0x01)
                        {
                            Send(Stream, RunBatch(Message));
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // A message is one or more packets: an 8-byte header (type, status, big-endian length) and
        // its data; status bit 0x01 marks the last packet.
        private static byte[] ReadMessage(Stream Stream, out byte MessageType)
        {
            MemoryStream Data = new MemoryStream();
            byte[] Header = new byte[8];
            MessageType = 0;
            do
            {
                if (!ReadFull(Stream, Header, 8))
                {
                    return null;
                }
                MessageType = Header[0];
                byte[] Body = new byte[(Header[2] << 8 | Header[3]) - 8];
                if (!ReadFull(Stream, Body, Body.Length))
                {
                    return null;
                }
                Data.Write(Body, 0, Body.Length);
            } while ((Header[1] & 0x01) == 0);
            return Data.ToArray();
        }

        private static bool ReadFull(Stream Stream, byte[] Buffer, int Count)
        {
            for (int Offset = 0, Read; Offset < Count; Offset += Read)
            {
                if ((Read = Stream.Read(Buffer, Offset, Count - Offset)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static void Send(Stream Stream, byte[] Data)
        {
            int Offset = 0;
            byte PacketId = 1;
            do
            {
                int Count = Math.Min(PacketSize - 8, Data.Length - Offset);
                bool Last = Offset + Count == Data.Length;
                byte[] Header = { 0x04, (byte)(Last ? 0x01 : 0x00), (byte)((Count + 8) >> 8), (byte)(Count + 8), 0, 51, PacketId++, 0 };
                Stream.Write(Header, 0, 8);
                Stream.Write(Data, Offset, Count);
                Offset += Count;
            } while (Offset < Data.Length);
            Stream.Flush();
        }

        // VERSION, ENCRYPTION = not supported (so nothing is encrypted), INSTOPT = ok, MARS = off.
        private static byte[] PreLoginAnswer()
        {
            byte[][] Options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] Tokens = { 0x00, 0x01, 0x02, 0x04 };
            MemoryStream Answer = new MemoryStream();
            int Offset = Options.Length * 5 + 1;
            for (int i = 0; i < Options.Length; i++)
            {
                Answer.Write(new byte[] { Tokens[i], (byte)(Offset >> 8), (byte)Offset, 0, (byte)Options[i].Length });
                Offset += Options[i].Length;
            }
            Answer.WriteByte(0xFF);
            foreach (byte[] Option in Options)
            {
                Answer.Write(Option);
            }
            return Answer.ToArray();
        }

        // LOGINACK for TDS 7.4, the database of the login and the packet size, then DONE.
        private static byte[] LoginAnswer(byte[] Login)
        {
            string Database = Encoding.Unicode.GetString(Login, BitConverter.ToUInt16(Login, 68), BitConverter.ToUInt16(Login, 70) * 2);
            MemoryStream Answer = new MemoryStream();
            MemoryStream LoginAck = new MemoryStream();
            LoginAck.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04 });
            WriteBVarChar(LoginAck, "SqlServer stand-in");
            LoginAck.Write(new byte[] { 11, 0, 0, 0 });
            Answer.WriteByte(0xAD);
            Answer.Write(BitConverter.GetBytes((ushort)LoginAck.Length));
            LoginAck.WriteTo(Answer);
            WriteEnvChange(Answer, 1, Database);
            WriteEnvChange(Answer, 4, PacketSize.ToString());
            Answer.Write(Done(0, 0, 0));
            return Answer.ToArray();
        }

        private static void WriteEnvChange(MemoryStream Answer, byte Type, string Value)
        {
            MemoryStream EnvChange = new MemoryStream();
            EnvChange.WriteByte(Type);
            WriteBVarChar(EnvChange, Value);
            // The old value is written as a copy of the new one, unlike SQL Server, whose
            // ENVCHANGE carries the value in force before the change.
            WriteBVarChar(EnvChange, Value);
            Answer.WriteByte(0xE3);
            Answer.Write(BitConverter.GetBytes((ushort)EnvChange.Length));
            EnvChange.WriteTo(Answer);
        }

        private static void WriteBVarChar(MemoryStream Stream, string Value)
        {
            Stream.WriteByte((byte)Value.Length);
            Stream.Write(Encoding.Unicode.GetBytes(Value));
        }

        private static byte[] Done(ushort Status, ushort Command, long RowCount)
        {
            MemoryStream Token = new MemoryStream();
            Token.WriteByte(0xFD);
            Token.Write(BitConverter.GetBytes(Status));
            Token.Write(BitConverter.GetBytes(Command));
            Token.Write(BitConverter.GetBytes(RowCount));
            return Token.ToArray();
        }

        // A SQL batch: ALL_HEADERS, then the text. SET options are taken here (FMTONLY: columns
        // without rows); the statements between them run in SQLite.
        private static byte[] RunBatch(byte[] Batch)
        {
            int HeadersLength = BitConverter.ToInt32(Batch, 0);
            string Text = Encoding.Unicode.GetString(Batch, HeadersLength, Batch.Length - HeadersLength);
            MemoryStream Answer = new MemoryStream();
            bool FmtOnly = false;
            int Start = 0;
            // Only SET FMTONLY has any effect here; every other SET option is matched and then
            // dropped, unlike SQL Server, which applies it to the session.
            foreach (Match SetOption in Regex.Matches(Text + " SET END ON;", @"\bSET\s+(\w+)\s+(ON|OFF)\s*;?", RegexOptions.IgnoreCase))
            {
                string Statement = Text.Substring(Start, Math.Min(SetOption.Index, Text.Length) - Start).Trim();
                if (Statement != "")
                {
                    RunStatement(Answer, Statement, FmtOnly);
                }
                if (SetOption.Groups[1].Value.ToUpper() == "FMTONLY")
                {
                    FmtOnly = SetOption.Groups[2].Value.ToUpper() == "ON";
                }
                Start = Math.Min(SetOption.Index + SetOption.Length, Text.Length);
            }
            Answer.Write(Done(0, 0, 0));
            return Answer.ToArray();
        }

        private static void RunStatement(MemoryStream Answer, string Statement, bool FmtOnly)
        {
            // T-SQL "select top N ..." is SQLite's "select ... limit N".
            Statement = Regex.Replace(Statement, @"^select\s+top\s+(\d+)\s+(.*?);?$", "select $2 limit $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            lock (SqliteDB)
            {
                try
                {
                    using (SqliteCommand Command = new SqliteCommand(Statement, SqliteDB))
                    using (SqliteDataReader Reader = Command.ExecuteReader())
                    {
                        string[] Types = WriteColumns(Answer, Reader);
                        long RowCount = 0;
                        // With FMTONLY on, SQLite still executes the statement and only its rows
                        // are held back, unlike SQL Server, which returns the column metadata
                        // without running the statement.
                        while (!FmtOnly && Reader.Read())
                        {
                            Answer.WriteByte(0xD1);
                            for (int i = 0; i < Types.Length; i++)
                            {
                                WriteValue(Answer, Types[i], Reader.IsDBNull(i) ? null : Reader.GetValue(i));
                            }
                            RowCount++;
                        }
                        Answer.Write(Done(0x0011, 0xC1, RowCount));
                    }
                }
                catch (SqliteException Error)
                {
                    // Every SQLite failure is sent as one error with the same fixed number, state,
                    // class and line, whatever went wrong, unlike SQL Server, which reports the
                    // actual error's own number and line.
                    WriteError(Answer, Error.Message);
                    Answer.Write(Done(0x0003, 0xC1, 0));
                }
            }
        }

        // COLMETADATA: each column's declared type as SQL Server reports it, all nullable.
        private static string[] WriteColumns(MemoryStream Answer, SqliteDataReader Reader)
        {
            string[] Types = new string[Reader.FieldCount];
            DataTable Schema = Reader.GetSchemaTable();
            Answer.WriteByte(0x81);
            Answer.Write(BitConverter.GetBytes((ushort)Types.Length));
            for (int i = 0; i < Types.Length; i++)
            {
                // A column that SQLite cannot trace to a table column, such as an expression, gets
                // no declared type and is reported as nvarchar of 4000 characters, unlike SQL
                // Server, which reports the expression's own type.
                Types[i] = DeclaredType(Schema.Rows[i]) ?? "";
                Answer.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
                if (Types[i] == "datetime")
                {
                    Answer.Write(new byte[] { 0x6F, 8 });
                }
                else if (Types[i] == "float")
                {
                    Answer.Write(new byte[] { 0x6D, 8 });
                }
                else if (Types[i] == "bit")
                {
                    Answer.Write(new byte[] { 0x68, 1 });
                }
                else if (Types[i] == "int")
                {
                    Answer.Write(new byte[] { 0x26, 4 });
                }
                else
                {
                    Match Length = Regex.Match(Types[i], @"\((\d+)\)");
                    Types[i] = "nvarchar";
                    Answer.WriteByte(0xE7);
                    Answer.Write(BitConverter.GetBytes((ushort)((Length.Success ? int.Parse(Length.Groups[1].Value) : 4000) * 2)));
                    Answer.Write(new byte[] { 0x04, 0x08, 0xD0, 0x00, 0x34 });
                }
                WriteBVarChar(Answer, Reader.GetName(i));
            }
            return Types;
        }

        // The column's type as its CREATE TABLE declares it, with its length: nvarchar(n).
        private static string DeclaredType(DataRow Column)
        {
            using (SqliteCommand Command = new SqliteCommand("select lower(type) from pragma_table_info($Table) where name = $Column", SqliteDB))
            {
                Command.Parameters.AddWithValue("$Table", Column["BaseTableName"]);
                Command.Parameters.AddWithValue("$Column", Column["BaseColumnName"]);
                return Command.ExecuteScalar() as string;
            }
        }

        private static void WriteValue(MemoryStream Answer, string Type, object Value)
        {
            if (Type == "nvarchar")
            {
                byte[] Text = Value == null ? null : Encoding.Unicode.GetBytes(Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture));
                Answer.Write(BitConverter.GetBytes((ushort)(Text == null ? 0xFFFF : Text.Length)));
                Answer.Write(Text ?? new byte[0]);
                return;
            }
            byte[] Bytes;
            if (Value == null)
            {
                Bytes = new byte[0];
            }
            else if (Type == "datetime")
            {
                // days since 1900-01-01, then 300ths of a second since midnight
                DateTime Date = Convert.ToDateTime(Value, System.Globalization.CultureInfo.InvariantCulture);
                Bytes = new byte[8];
                BitConverter.GetBytes((int)(Date.Date - new DateTime(1900, 1, 1)).TotalDays).CopyTo(Bytes, 0);
                BitConverter.GetBytes((uint)Math.Round(Date.TimeOfDay.TotalMilliseconds * 0.3)).CopyTo(Bytes, 4);
            }
            else if (Type == "float")
            {
                Bytes = BitConverter.GetBytes(Convert.ToDouble(Value));
            }
            else if (Type == "bit")
            {
                Bytes = new byte[] { (byte)(Convert.ToInt64(Value) != 0 ? 1 : 0) };
            }
            else
            {
                Bytes = BitConverter.GetBytes(Convert.ToInt32(Value));
            }
            Answer.WriteByte((byte)Bytes.Length);
            Answer.Write(Bytes);
        }

        private static void WriteError(MemoryStream Answer, string Message)
        {
            MemoryStream Error = new MemoryStream();
            Error.Write(BitConverter.GetBytes(50000));
            Error.Write(new byte[] { 1, 16 });
            Error.Write(BitConverter.GetBytes((ushort)Message.Length));
            Error.Write(Encoding.Unicode.GetBytes(Message));
            WriteBVarChar(Error, "SqlServer");
            WriteBVarChar(Error, "");
            Error.Write(BitConverter.GetBytes(1));
            Answer.WriteByte(0xAA);
            Answer.Write(BitConverter.GetBytes((ushort)Error.Length));
            Error.WriteTo(Answer);
        }
    }
}
