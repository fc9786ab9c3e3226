/*
 * Client half of a two-pipe connection that carries raw byte messages with no Jce envelope.
 * Connect reads from sName and writes to sName + "_1", the reverse of JsonPipeServer, and connects
 * each pipe on its own dedicated thread. The read thread loops over frames and raises
 * EventBusiness for each one; the write thread sets bIsWriteOk and raises EventConnected. Send
 * does nothing until bIsWriteOk is set, then queues the write on a single-thread
 * PipeTaskScheduler, so frames leave in the order Send was called. close sets bClose first so that
 * failures caused by its own closing are not reported as EventError.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading.Tasks;

namespace Syvolio.IPC
{
	public class JsonPipeClient
	{
		private NamedPipeClientStream readPipe;
		private string sReadName = "";
		private NamedPipeClientStream writePipe;
		private string sWriteName = "";
		private bool bIsWriteOk;
		private bool bClose;

		/// <summary>
		/// This scheduler has one worker thread, so queued writes never run concurrently and two
		/// frames cannot interleave on writePipe.
		/// </summary>
		private PipeTaskScheduler m_pipeTask = new PipeTaskScheduler(1, System.Threading.ThreadPriority.Normal);

		public event EventHandler EventConnected;
		public event EventHandler<ErrorArgs> EventError;
		public event EventHandler<byte[]> EventBusiness;

		//连接管道
		public void Connect(string sName)
		{
			try
			{
				Trace.WriteLine("jdoe: Json 连接管道Connect ..... ");
				sReadName = sName;
				sWriteName = sName + "_1";
				readPipe = new NamedPipeClientStream(".", sReadName, PipeDirection.InOut);
				writePipe = new NamedPipeClientStream(".", sWriteName, PipeDirection.InOut);
				StartConnect();
			}
			catch (Exception e)
			{
				Trace.WriteLine($"jdoe: 管道Connect ...{e.Message}");
			}
		}

		public void Send(byte[] bytes)
		{
			try
			{
				// Messages passed in before the write pipe connects are dropped, not buffered.
				if (!bIsWriteOk)
					return;

				// 投递到专门的管道线程中进行序列化发送
				Task.Factory.StartNew(() =>
				{
					try
					{
						writePipe.Write(ReadArgs.Frame(bytes));
					}
					catch
					{
						// 写失败即管道已断开
						if (!bClose)
							EventError?.Invoke(this, new ErrorArgs());
					}
				}, System.Threading.CancellationToken.None, TaskCreationOptions.None, m_pipeTask);
			}
			catch
			{
			}
		}

		private void StartConnect()
		{
			try
			{
				System.Threading.Thread readThread = new System.Threading.Thread(() =>
				{
					try
					{
						Trace.WriteLine("jdoe: 开始连 ...");
						readPipe.Connect();
						Trace.WriteLine("jdoe: 连接管道Connect OK..... ");
						while (!bClose)
						{
							// 每条消息一帧：4字节长度（含自身）+ 内容
							ReadArgs frame = ReadArgs.GenerateReadArgsFromStream(readPipe);
							if (frame == null)
								break;
							// Handlers run on the read thread, so a slow handler delays reading of
							// the next frame.
							EventBusiness?.Invoke(this, frame.ByteBuf);
						}
					}
					catch
					{

					}
					// 管道已断开
					if (!bClose)
						EventError?.Invoke(this, new ErrorArgs());
				});
				readThread.Start();

				System.Threading.Thread writeThread = new System.Threading.Thread(() =>
				{
					try
					{
						writePipe.Connect();
						bIsWriteOk = true;
						// EventConnected reflects only the write side; the read pipe may still be
						// blocked in Connect at this point.
						EventConnected?.Invoke(this, null);
					}
					catch
					{

					}
				});
				writeThread.Start();

			}
			catch
			{

			}
		}

		public void close()
		{
			bClose = true;
			try
			{
				readPipe?.Close();
			}
			catch
			{
			}

			try
			{
				writePipe?.Close();
			}
			catch
			{

			}
		}

	}
}
