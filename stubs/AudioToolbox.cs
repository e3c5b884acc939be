// Stands in for iOS: MonoTouch.AudioToolbox. AudioFileStream splits an MP3 stream into its frames
// (packets); OutputAudioQueue "plays" the packets enqueued to it in real time, silently, and hands
// each buffer back when its time has passed. AudioSession's interruption and route change come
// from the host's "interrupt", "resume" and "unplug" commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace MonoTouch.AudioToolbox
{
	public enum AudioSessionProperty { AudioRouteChange = 0x726f6368 }
	public enum AudioSessionCategory { MediaPlayback = 0x6d656469 }
	public enum AudioFileType { MP3 = 0x4d504733 }

	public static class AudioSession
	{
		public delegate void PropertyListener(AudioSessionProperty prop, int size, IntPtr data);

		static readonly List<PropertyListener> routeListeners = new List<PropertyListener>();
		public static event EventHandler Interrupted;
		public static event EventHandler Resumed;
		public static AudioSessionCategory Category;
		public static string AudioRoute { get; private set; }

		public static void Initialize()
		{
			// Always starts on "Headphone" in this stub, whereas iOS reports the device's actual
			// route.
			AudioRoute = "Headphone";
		}

		/// <summary>
		/// Does nothing in this stub; on iOS it activates or deactivates the audio session.
		/// </summary>
		public static void SetActive(bool active)
		{
		}

		/// <summary>
		/// The property is ignored, so every listener added hears route changes.
		/// </summary>
		public static void AddListener(AudioSessionProperty property, PropertyListener listener)
		{
			routeListeners.Add(listener);
		}

		internal static void Reset()
		{
			routeListeners.Clear();
			Interrupted = null;
			Resumed = null;
		}

		internal static void Interrupt(bool begins)
		{
			var handler = begins ? Interrupted : Resumed;
			if (handler != null)
				handler(null, EventArgs.Empty);
		}

		internal static void ChangeRoute(string route)
		{
			AudioRoute = route;
			// Listeners get size 0 and a zero pointer, whereas iOS passes a dictionary that
			// describes the change.
			foreach (var listener in routeListeners.ToArray())
				listener(AudioSessionProperty.AudioRouteChange, 0, IntPtr.Zero);
		}
	}

	public struct AudioStreamBasicDescription
	{
		public double SampleRate;
		public int FramesPerPacket;
	}

	public struct AudioStreamPacketDescription
	{
		public int DataByteSize;
	}

	public class PacketReceivedEventArgs : EventArgs
	{
		public byte[] Data;
		public AudioStreamPacketDescription[] PacketDescriptions;
	}

	public class AudioFileStream : IDisposable
	{
		static readonly int[] mpeg1Bitrates = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
		static readonly int[] mpeg2Bitrates = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
		static readonly int[] sampleRates = { 44100, 48000, 32000 };
		readonly MemoryStream pending = new MemoryStream();
		long skip = -1;
		public AudioStreamBasicDescription StreamBasicDescription;
		public event EventHandler<PacketReceivedEventArgs> PacketDecoded;

		public AudioFileStream(AudioFileType fileType)
		{
		}

		/// <summary>Takes the next bytes of the stream and raises PacketDecoded for each whole frame in them.</summary>
		public void ParseBytes(byte[] bytes, int count, bool discontinuity)
		{
			pending.Write(bytes, 0, count);
			var data = pending.ToArray();
			int pos = 0;
			if (skip < 0) {
				if (data.Length < 10)
					return;
				skip = data[0] == 'I' && data[1] == 'D' && data[2] == '3'
					? 10 + (data[6] << 21 | data[7] << 14 | data[8] << 7 | data[9]) : 0;
			}
			var packets = new List<AudioStreamPacketDescription>();
			var output = new MemoryStream();
			while (true) {
				if (skip > 0) {
					int n = (int)Math.Min(skip, data.Length - pos);
					pos += n;
					skip -= n;
					if (skip > 0)
						break;
				}
				if (data.Length - pos < 4)
					break;
				int length = FrameLength(data, pos);
				if (length <= 0) {
					pos++;
					continue;
				}
				if (data.Length - pos < length)
					break;
				packets.Add(new AudioStreamPacketDescription { DataByteSize = length });
				output.Write(data, pos, length);
				pos += length;
			}
			pending.SetLength(0);
			pending.Write(data, pos, data.Length - pos);
			if (packets.Count > 0 && PacketDecoded != null)
				PacketDecoded(this, new PacketReceivedEventArgs { Data = output.ToArray(), PacketDescriptions = packets.ToArray() });
		}

		int FrameLength(byte[] d, int p)
		{
			if (d[p] != 0xff || (d[p + 1] & 0xe0) != 0xe0 || (d[p + 1] & 0x06) != 0x02)
				return 0;
			int version = (d[p + 1] >> 3) & 3, bitrateIndex = d[p + 2] >> 4, rateIndex = (d[p + 2] >> 2) & 3;
			if (version == 1 || bitrateIndex == 0 || bitrateIndex == 15 || rateIndex == 3)
				return 0;
			bool mpeg1 = version == 3;
			int sampleRate = sampleRates[rateIndex] >> (mpeg1 ? 0 : version == 2 ? 1 : 2);
			int bitrate = (mpeg1 ? mpeg1Bitrates : mpeg2Bitrates)[bitrateIndex] * 1000;
			StreamBasicDescription = new AudioStreamBasicDescription {
				SampleRate = sampleRate,
				FramesPerPacket = mpeg1 ? 1152 : 576
			};
			return (mpeg1 ? 144 : 72) * bitrate / sampleRate + ((d[p + 2] >> 1) & 1);
		}

		public void Dispose()
		{
		}
	}

	public class BufferCompletedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Plays nothing: the enqueued bytes are dropped and only their duration is kept. A 50 ms timer
	/// advances the clock and hands buffers back from a thread-pool thread.
	/// </summary>
	public class OutputAudioQueue : IDisposable
	{
		readonly double packetSeconds;
		readonly Queue<double> buffers = new Queue<double>();
		readonly Timer clock;
		double queuedSeconds, playedSeconds;
		DateTime lastTick;
		bool running;
		public event EventHandler<BufferCompletedEventArgs> OutputCompleted;

		public OutputAudioQueue(AudioStreamBasicDescription description)
		{
			packetSeconds = description.FramesPerPacket / description.SampleRate;
			clock = new Timer(Tick, null, 50, 50);
		}

		/// <summary>Seconds of the enqueued audio that have been played.</summary>
		public double CurrentTime { get { lock (buffers) return playedSeconds; } }

		public void EnqueueBuffer(byte[] data, AudioStreamPacketDescription[] descriptions)
		{
			lock (buffers) {
				queuedSeconds += descriptions.Length * packetSeconds;
				buffers.Enqueue(queuedSeconds);
			}
		}

		public void Start()
		{
			lock (buffers) {
				lastTick = DateTime.UtcNow;
				running = true;
			}
		}

		public void Pause()
		{
			running = false;
		}

		/// <summary>
		/// The immediate flag is ignored and queued buffers are dropped at once, whereas on iOS,
		/// false lets them finish playing.
		/// </summary>
		public void Stop(bool immediate)
		{
			running = false;
			lock (buffers)
				buffers.Clear();
		}

		void Tick(object state)
		{
			int done = 0;
			lock (buffers) {
				var now = DateTime.UtcNow;
				if (running)
					playedSeconds = Math.Min(queuedSeconds, playedSeconds + (now - lastTick).TotalSeconds);
				lastTick = now;
				for (; buffers.Count > 0 && buffers.Peek() <= playedSeconds; done++)
					buffers.Dequeue();
			}
			for (; done > 0; done--)
				if (OutputCompleted != null)
					OutputCompleted(this, new BufferCompletedEventArgs());
		}

		public void Dispose()
		{
			running = false;
			clock.Dispose();
		}
	}
}
