/*
 * Jce-framed pipe transport with heartbeats. PipeClient and PipeServer pair two pipes, sName and
 * sName + "_1", crosswise. Each wraps every message struct in a PipeProtocol envelope and prefixes
 * the serialised envelope with its total length. Once its write pipe connects, each side sends a
 * SecHeartBeat every 800 ms. Each side also restarts a 10-second timer whenever a heartbeat
 * arrives, and raises EventTimeout if none arrives in time. Incoming frames are decoded on the
 * thread pool and routed by lUri. The client raises events for TafRsp, TafPush and Business
 * messages; the server passes TafReq messages to NetImpl and sends each reply back as a SecTafRsp.
 * PipeTaskScheduler is the single-queue scheduler that the Json pipe classes use to serialise
 * their writes.
 */
namespace Syvolio.IPC
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO.Pipes;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Threading.Tasks;
	using global::BelvaTra.Net;
	using global::BelvoBex;
	using global::Wup;
	using BelvaTra.Log;

	/// <summary>
	/// Carries no data; it only signals that a pipe connect or read has ended or failed.
	/// </summary>
	public class ErrorArgs : EventArgs
	{
	}

	/// <summary>
	/// Reads from sName and writes to sName + "_1". All its events are raised on thread-pool or
	/// timer threads, never on the caller's thread.
	/// </summary>
	public class PipeClient
	{
		//管道
		private NamedPipeClientStream readPipe;
		private string sReadName = "";
		private NamedPipeClientStream writePipe;
		private string sWriteName = "";
		private bool bIsWriteOk;
		/// <summary>
		/// Created in Connect but only started by an incoming heartbeat, so a client that never
		/// receives one never raises EventTimeout.
		/// </summary>
		private System.Timers.Timer timeoutTimer;
		private System.Timers.Timer heartbeatTimer;
		private bool bClose;

		public event EventHandler EventConnected;
		public event EventHandler EventTimeout;
		public event EventHandler<ErrorArgs> EventError;
		public event EventHandler<RecvArgs> EventTafPush;
		public event EventHandler<RecvArgs> EventTafRsp;
		public event EventHandler<RecvArgs> EventBusiness;

		//连接管道
		public void Connect(string sName)
		{
			try
			{
				Trace.WriteLine("jdoe: Pipe connect ..... ");
				sReadName = sName;
				sWriteName = sName + "_1";
				readPipe = new NamedPipeClientStream(".", sReadName, PipeDirection.InOut);
				writePipe = new NamedPipeClientStream(".", sWriteName, PipeDirection.InOut);

				//心跳检测

				if (timeoutTimer == null)
				{
					// AutoReset keeps its default of true, but the handler stops the timer itself.
					// EventTimeout therefore fires once per silent period, until the next
					// heartbeat restarts the timer.
					this.timeoutTimer = new System.Timers.Timer(10000);
					this.timeoutTimer.Elapsed += (s, e) =>
					{
						try
						{
							Trace.TraceInformation("管道超时。。。。。。。。。。。。");
							this.timeoutTimer.Stop();
							EventTimeout?.Invoke(this, null);
						}
						catch
						{

						}
					};
				}

				// StartConnect returns at once. Both connections complete later on pool threads,
				// and nothing can be sent until the write side sets bIsWriteOk.
				StartConnect();
			}
			catch (Exception e)
			{
				Trace.WriteLine($"jdoe: 管道Connect ...{e.Message}");
			}
		}

		/// <summary>
		/// 向服务端发送Taf结构体返回
		/// </summary>
		/// <typeparam name="PIPEObj"></typeparam>
		/// <param name="obj"></param>
		public void Send<PIPEObj>(PIPEObj obj)
		{
			try
			{
				// Calls made before the write pipe connects are silently dropped.
				if (obj == null || !bIsWriteOk)
					return;

				//投递到专门的管道线程中进行序列化发送
				ThreadPool.QueueUserWorkItem(state =>
				{
					try
					{
						//构造通道协议
						PipeProtocol pipePack = new PipeProtocol();
						bool needSend = false;

						// Only heartbeats, Taf requests and business structs are handled here. Any
						// other type leaves needSend false and is discarded without error.
						if (state is SecHeartBeat)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeHeartBeat;
							pipePack.vData = (state as SecHeartBeat).RespToBytes().ToList();
							needSend = true;
						}
						else if (state is SecTafReq)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeTafReq;
							pipePack.vData = (state as SecTafReq).RespToBytes().ToList();
							needSend = true;
						}
						else if (state is SecBusiness)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeBusiness;
							pipePack.vData = (state as SecBusiness).RespToBytes().ToList();
							needSend = true;
						}

						if (needSend)
						{
							//序列化
							var tempbytes = pipePack.RespToBytes();
							// Example: a 10-byte envelope gives a 14-byte buffer whose first four
							// bytes hold 14, in BitConverter's machine byte order.
							byte[] sendbuff = new byte[tempbytes.Length + 4];
							var dataLen = BitConverter.GetBytes(tempbytes.Length + 4);
							Array.Copy(dataLen, 0, sendbuff, 0, dataLen.Length);
							Array.Copy(tempbytes, 0, sendbuff, 4, tempbytes.Length);

							//租住锁定，发送数据
							lock (writePipe)
							{
								writePipe.Write(sendbuff, 0, sendbuff.Length);
							}
						}
					}
					catch (Exception e)
					{
						try
						{
							Trace.WriteLine(string.Format($"Error:管道发送数据异常：{e.Message}"));
						}
						catch
						{

						}
					}
				}, obj);
			}
			catch
			{
			}
		}

		private void StartConnect()
		{
			try
			{
				//建立读线程
				ThreadPool.QueueUserWorkItem(state =>
				{
					Trace.WriteLine("jdoe: 开始连 ...");
					try
					{
						readPipe.Connect();
					}
					catch
					{
						//已关闭或连接失败
						if (!bClose)
							EventError?.Invoke(this, new ErrorArgs());
						return;
					}
					Trace.WriteLine("jdoe: 连接管道Connect OK..... ");
					// This loop occupies one pool thread for the whole connection and blocks
					// inside GenerateReadArgsFromStream between frames.
					while (!bClose)
					{
						ReadArgs stPack = ReadArgs.GenerateReadArgsFromStream(readPipe);
						if (stPack == null)
						{
							//读管道结束
							ErrorArgs arg = new ErrorArgs();
							EventError?.Invoke(this, arg);
							return;
						}

						//再次投递到线程池中进行业务处理
						ThreadPool.QueueUserWorkItem(obj =>
						{
							try
							{
								ReadArgs readArgs = obj as ReadArgs;
								if (readArgs == null)
									return;

								if (readArgs.ByteBuf != null && readArgs.ByteBuf.Length > 0)
								{
									//反序列化管道协议
									PipeProtocol pipePack = readArgs.ByteBuf.ByteToResp<PipeProtocol>();
									// If the envelope has no vData, ToArray throws; the catch
									// below logs the error and the frame is dropped.
									RecvArgs recvArg = new RecvArgs()
									{
										vData = pipePack.vData.ToArray(),
									};
									//反序列化具体请求
									switch ((kPipeProtocol)pipePack.lUri)
									{
										case kPipeProtocol.kPackTypeHeartBeat:
											{
												// Stopping before starting resets the countdown, so
												// the 10-second window is measured from the latest
												// heartbeat.
												if (this.timeoutTimer != null)
												{
													if (this.timeoutTimer.Enabled)
														this.timeoutTimer.Stop();
													this.timeoutTimer.Start();
												}
											}
											break;
										case kPipeProtocol.kPackTypeTafRsp:
											{
												EventTafRsp?.Invoke(this, recvArg);
											}
											break;
										case kPipeProtocol.kPackTypeTafPush:
											{
												EventTafPush?.Invoke(this, recvArg);
											}
											break;
										case kPipeProtocol.kPackTypeBusiness:
											{
												EventBusiness?.Invoke(this, recvArg);
											}
											break;
										default:
											break;
									}
								}
							}
							catch (Exception e)
							{
								Trace.WriteLine($"jdoe: 开始连 error...{e.Message}");
							}
						}, stPack);
					}
				});
				//建个写线程
				ThreadPool.QueueUserWorkItem(state =>
				{
					try
					{
						writePipe.Connect();
						bIsWriteOk = true;
						EventConnected?.Invoke(this, null);
						//创建心跳包
						if (this.heartbeatTimer == null)
						{
							// 800 ms fits many times into PipeServer's 10-second timeout, so
							// several heartbeats can be lost before the peer times out.
							this.heartbeatTimer = new System.Timers.Timer(800);
							this.heartbeatTimer.Elapsed += (s, e) =>
							{
								try
								{
									if (bIsWriteOk)
									{
										SecHeartBeat stHeartBeat = new SecHeartBeat();
										this.Send(stHeartBeat);
									}
								}
								catch
								{

								}
							};
							this.heartbeatTimer.Start();
						}
					}
					catch
					{
						//连接写管道失败
						if (!bClose)
							EventError?.Invoke(this, new ErrorArgs());
					}
				});
			}
			catch
			{

			}
		}

		public void close()
		{
			// bClose is set before the pipes close, so the error paths that check it skip
			// EventError for failures caused by this close.
			bClose = true;
			try
			{
				readPipe.Close();
			}
			catch
			{
			}

			try
			{
				writePipe.Close();
			}
			catch
			{

			}

			// The timeout timer is only stopped, not disposed, because Connect reuses it when it
			// is not null.
			if (this.timeoutTimer != null && this.timeoutTimer.Enabled)
			{
				this.timeoutTimer.Stop();
			}

			//释放心跳，重连时再建
			this.heartbeatTimer?.Dispose();
			this.heartbeatTimer = null;
		}
	}

	/// <summary>
	/// Owns both pipes: it writes on sName and reads on sName + "_1". It answers TafReq messages
	/// through NetImpl and raises EventBusiness for business messages.
	/// </summary>
	public class PipeServer
	{
		/// <summary>
		/// 实例化相关变量
		/// </summary>
		private NamedPipeServerStream pipeWriteServer;
		private NamedPipeServerStream pipeReadServer;

		private string sWriteName;
		private string sReadName;

		public bool bWriteConnected;
		public bool bReadConnected;

		private System.Timers.Timer timeoutTimer;
		private System.Timers.Timer heartbeatTimer;

		//----------------------------------
		//事件处理函数
		public event EventHandler EventConnected;
		public event EventHandler EventTimeout;
		public event EventHandler<ErrorArgs> EventError;
		public event EventHandler<RecvArgs> EventBusiness;

		/// <summary>
		/// 创建管道
		/// </summary>
		/// <param name="sName"></param>
		public void CreatePipe(string sName)
		{
			try
			{
				sWriteName = sName;
				sReadName = sName + "_1";
				pipeWriteServer = new NamedPipeServerStream(sWriteName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
				pipeReadServer = new NamedPipeServerStream(sReadName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

				// Created once and reused across CreatePipe calls; it is first started when the
				// write pipe connects.
				if (this.timeoutTimer == null)
				{
					this.timeoutTimer = new System.Timers.Timer(10000);
					this.timeoutTimer.Elapsed += (s, e) =>
					{
						try
						{
							Logging.Impl.Error("pipe time out");
							this.timeoutTimer.Stop();
							EventTimeout?.Invoke(this, null);
						}
						catch
						{

						}
					};
				}

				Logging.Impl.Info("Pipe Created success");

				StartPipeListon();
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"exception:{e}");
			}
		}

		public void ClosePipe()
		{
			try
			{
				pipeWriteServer?.Close();
				pipeReadServer?.Close();

				if (this.timeoutTimer != null && this.timeoutTimer.Enabled)
				{
					this.timeoutTimer.Stop();
				}

				//释放心跳，重建管道时再建
				this.heartbeatTimer?.Dispose();
				this.heartbeatTimer = null;
			}
			catch { }
		}

		private void StartPipeListon()
		{
			try
			{
				ThreadPool.QueueUserWorkItem(state =>
				{
					try
					{
						pipeWriteServer.WaitForConnection();
						bWriteConnected = true;
						EventConnected?.Invoke(this, null);
						// Starting the timer here means the server times out even if no heartbeat
						// ever arrives, unlike the client.
						timeoutTimer?.Start();
						//创建心跳包
						if (this.heartbeatTimer == null)
						{
							this.heartbeatTimer = new System.Timers.Timer(800);
							this.heartbeatTimer.Elapsed += (s, e) =>
							{
								try
								{
									if (bWriteConnected)
									{
										SecHeartBeat stHeartBeat = new SecHeartBeat();
										this.Send(stHeartBeat);
									}
								}
								catch { }
							};
							this.heartbeatTimer.Start();
						}
						Trace.WriteLine("jdoe: 管道建立 OK ....");
					}
					catch { }
				});

				ThreadPool.QueueUserWorkItem(state =>
				{
					try
					{
						pipeReadServer.WaitForConnection();
						bReadConnected = true;
						for (; ; )
						{
							ReadArgs stPack = ReadArgs.GenerateReadArgsFromStream(pipeReadServer);
							if (stPack == null)
							{
								ErrorArgs arg = new ErrorArgs();
								// Clearing both flags stops Send, and with it the heartbeat
								// timer's sends, before EventError is raised.
								bWriteConnected = false;
								bReadConnected = false;
								EventError?.Invoke(this, arg);
								break;
								//End: NET服务器已经退出，管道数据读取完毕
							}

							// Each frame is handled in its own pool item, so a slow NetImpl
							// request does not stall reading.
							ThreadPool.QueueUserWorkItem(obj =>
							{
								try
								{
									ReadArgs readArgs = obj as ReadArgs;
									if (readArgs.ByteBuf != null && readArgs.ByteBuf.Length > 0)
									{
										//反序列化管道协议
										PipeProtocol pipePack = readArgs.ByteBuf.ByteToResp<PipeProtocol>();
										kPipeProtocol eType = (kPipeProtocol)pipePack.lUri;
										switch (eType)
										{
											case kPipeProtocol.kPackTypeHeartBeat:
												{
													// 收到心跳重置定时器
													if (this.timeoutTimer != null)
													{
														if (this.timeoutTimer.Enabled)
															this.timeoutTimer.Stop();
														this.timeoutTimer.Start();
													}
												}
												break;
											case kPipeProtocol.kPackTypeTafReq:
												{
													//反序列化出Req信息
													SecTafReq stTafReq = pipePack.vData.ToArray().ByteToResp<SecTafReq>();
													// Returning here ends only this frame's work item;
													// the read loop keeps running.
													if (stTafReq == null) return;
													BelvaTra.Net.TafReq netReq = new BelvaTra.Net.TafReq()
													{
														eReqMode = (ReqMode)stTafReq.iReqMode,
														Pack = new UniPacket()
													};
													netReq.Pack.Decode(stTafReq.vData.ToArray(), 0);
													// TempObj carries the client's iReqId so the
													// callback can put it back. Example: a request with
													// iReqId 7 is answered by a SecTafRsp whose iCode
													// and packet RequestId are both 7.
													netReq.TempObj = stTafReq.iReqId;
													netReq.ActOnCall = (UniPacket rePack, int reqId, int ret, object temp) =>
													{
														try
														{
															// int.Parse throws unless temp prints as an integer;
															// the catch then drops the reply.
															rePack.RequestId = int.Parse(temp.ToString());
															var stRsp = new SecTafRsp();
															stRsp.iCode = rePack.RequestId;
															stRsp.vData = rePack.Encode().ToList();
															this.Send(stRsp);
														}
														catch { }
													};
													NetImpl.Req(netReq);
												}
												break;
											case kPipeProtocol.kPackTypeBusiness:
												{
													RecvArgs recvArg = new RecvArgs()
													{
														vData = pipePack.vData.ToArray(),
													};
													EventBusiness?.Invoke(this, recvArg);
												}
												break;
											default:
												break;
										}
									}
								}
								catch { }
							}, stPack);
						}
					}
					catch { }
				});
			}
			catch { }
		}

		public void Send<PIPEObj>(PIPEObj obj)
		{
			try
			{
				if (obj == null || !bWriteConnected)
					return;

				// Besides the flag, the stream's own connected and writable state is checked
				// before anything is queued.
				if (this.pipeWriteServer == null || !this.pipeWriteServer.CanWrite
					|| !this.pipeWriteServer.IsConnected || this.pipeReadServer.SafePipeHandle == null)
					return;
				//投递到专门的管道线程中进行序列化发送

				ThreadPool.QueueUserWorkItem(state =>
				{
					try
					{
						//构造通道协议
						PipeProtocol pipePack = new PipeProtocol();

						//如果是心跳回包
						if (state is SecHeartBeat)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeHeartBeat;
							pipePack.vData = (state as SecHeartBeat).RespToBytes().ToList();
						}
						else if (state is SecTafRsp)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeTafRsp;
							pipePack.vData = (state as SecTafRsp).RespToBytes().ToList();
						}
						else if (state is SecTafPush)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeTafPush;
							pipePack.vData = (state as SecTafPush).RespToBytes().ToList();
						}
						else if (state is SecBusiness)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeBusiness;
							pipePack.vData = (state as SecBusiness).RespToBytes().ToList();
						}
						else if (state is SecTafReq)
						{
							pipePack.lUri = (long)kPipeProtocol.kPackTypeTafReq;
							pipePack.vData = (state as SecTafReq).RespToBytes().ToList();
						}

						//序列化
						var tempbytes = pipePack.RespToBytes();
						byte[] sendbuff = new byte[tempbytes.Length + 4];
						var dataLen = BitConverter.GetBytes(tempbytes.Length + 4);
						Array.Copy(dataLen, 0, sendbuff, 0, dataLen.Length);
						Array.Copy(tempbytes, 0, sendbuff, 4, tempbytes.Length);
						//锁定后发送数据，心跳与回包不交错
						lock (this.pipeWriteServer)
						{
							// IsConnected is checked again inside the lock because the client may
							// disconnect between queuing and writing.
							if (this.pipeWriteServer != null && this.pipeWriteServer.IsConnected)
								this.pipeWriteServer?.Write(sendbuff, 0, sendbuff.Length);
						}
					}
					catch (Exception e)
					{
						try
						{
							Trace.WriteLine(string.Format($"Error:管道发送数据异常：{e.Message}"));
						}
						catch { }
					}
				}, obj);
			}
			catch
			{
			}
		}


	}

	#region Pipe任务队列

	// 专用于Pipe读写的任务调度器
	public class PipeTaskScheduler : TaskScheduler
	{
		// 任务队列
		private readonly System.Collections.Concurrent.BlockingCollection<Task> m_queue;

		/// <summary>
		/// Starts iThreads background threads at once, all taking from one queue. With iThreads of
		/// 1, as in the Json pipe classes, tasks run one at a time in queue order.
		/// </summary>
		public PipeTaskScheduler(int iThreads, System.Threading.ThreadPriority priority)
		{
			m_queue = new System.Collections.Concurrent.BlockingCollection<Task>();
			for (int i = 0; i < iThreads; i++)
			{
				Thread thread = new Thread(DoRun)
				{
					IsBackground = true,
					Priority = priority
				};
				thread.Start();
			}
		}

		private void DoRun()
		{
			try
			{
				Task t;
				// A timeout of -1 waits without limit. CompleteAdding is never called on this
				// private queue, so the threads run until the process ends, which background
				// threads allow.
				while (m_queue.TryTake(out t, -1 /*没任务就阻塞住*/))
				{
					try
					{
						// TryExecuteTask stores any exception thrown by the task on that Task
						// rather than rethrowing it here.
						TryExecuteTask(t);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		protected override IEnumerable<Task> GetScheduledTasks()
		{
			return m_queue;
		}

		protected override void QueueTask(Task task)
		{
			m_queue.Add(task);
		}

		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			// Returning false keeps every task on the scheduler's own threads, so a write never
			// runs inline on the thread that started or waits on it.
			return false;
		}
	}

	#endregion
}
