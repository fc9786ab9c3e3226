/*
 * Server half that pairs with JsonPipeClient. CreatePipe writes on sName and reads on sName +
 * "_1"; each pipe allows up to two instances and uses byte mode. StartPipeListon waits for each
 * connection on its own thread. Once the write pipe connects, bWriteConnected enables Send, which
 * frames the bytes and writes them on the single PipeTaskScheduler thread. Once the read pipe
 * connects, the bytes of each frame are raised through EventBusiness. When a read yields no frame,
 * the read thread raises EventError with a null sender and null arguments, then ends.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace Syvolio.IPC
{
	public class JsonPipeServer
	{
		private NamedPipeServerStream pipeWriteServer;
		private NamedPipeServerStream pipeReadServer;

		private string sWriteName;
		private string sReadName;

		public bool bWriteConnected;
		public bool bReadConnected;

		/// <summary>
		/// A single worker thread, so queued frames are written one at a time in the order they
		/// were queued.
		/// </summary>
		private PipeTaskScheduler m_pipeTask = new PipeTaskScheduler(1, System.Threading.ThreadPriority.Normal);

		public event EventHandler EventConnected;
		public event EventHandler<ErrorArgs> EventError;
		public event EventHandler<byte[]> EventBusiness;

		public void CreatePipe(string sName)
		{
			try
			{
				sWriteName = sName;
				sReadName = sName + "_1";
				pipeWriteServer = new NamedPipeServerStream(sWriteName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
				pipeReadServer = new NamedPipeServerStream(sReadName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

				StartPipeListon();

				BelvaTra.Log.Logging.Impl.Info("Pipe Created success");
			}
			catch (Exception e)
			{
				BelvaTra.Log.Logging.Impl.Exception($"exception:{e}");
			}
		}

		public void ClosePipe()
		{
			try
			{
				pipeWriteServer?.Close();
				pipeReadServer?.Close();
			}
			catch
			{

			}
		}

		private void StartPipeListon()
		{
			try
			{
				// 因为pipeWriteServer.WaitForConnection() 是阻塞的，需要单独建线程执行
				Thread writeServerConnThread = new Thread(() =>
				{
					try
					{
						pipeWriteServer.WaitForConnection();
						bWriteConnected = true;
						EventConnected?.Invoke(this, null);
					}
					catch
					{

					}
				});
				writeServerConnThread.Start();

				// 独立线程，用于读取数据
				Thread readThread = new Thread(() =>
				{
					try
					{
						pipeReadServer.WaitForConnection();
						bReadConnected = true;
						for (; ; )
						{
							//阻塞读取一帧：4字节长度（含自身）+ 内容
							ReadArgs frame = ReadArgs.GenerateReadArgsFromStream(pipeReadServer);

							// 判断是否断开了连接
							if (frame == null)
							{
								EventError?.Invoke(null, null);
								return;
							}
							// Handlers run on the read thread in arrival order; the next frame is
							// not read until they return.
							EventBusiness?.Invoke(this, frame.ByteBuf);
						}
					}
					catch
					{

					}
				});
				readThread.Start();
			}
			catch
			{

			}
		}


		public void Send(byte[] bytes)
		{
			try
			{
				// bWriteConnected is only ever set to true in this class. After a disconnect, Send
				// therefore still queues writes, and their exceptions are caught and ignored.
				if (!bWriteConnected)
					return;

				// 投递到专门的管道线程中进行序列化发送
				Task.Factory.StartNew(() =>
				{
					try
					{
						pipeWriteServer.Write(ReadArgs.Frame(bytes));
					}
					catch
					{

					}
				}, System.Threading.CancellationToken.None, TaskCreationOptions.None, m_pipeTask);
			}
			catch
			{

			}
		}


	}
}
