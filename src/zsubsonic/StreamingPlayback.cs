using System;
using MonoTouch.AudioToolbox;

namespace zsubsonic
{
	internal delegate void StreamingPlaybackHandler(StreamingPlayback spb);

	/// <summary>
	/// Plays an MP3 stream while its bytes arrive: AudioFileStream splits them into packets and an
	/// OutputAudioQueue plays them. Finished comes once every packet of a closed stream has played;
	/// MusicBufferDepleted when the queue runs dry before that.
	/// </summary>
	internal class StreamingPlayback : IDisposable
	{
		readonly AudioFileStream fileStream = new AudioFileStream(AudioFileType.MP3);
		OutputAudioQueue outputQueue;
		int buffersQueued;
		bool closed, paused, stopped;
		public event StreamingPlaybackHandler Finished;
		public event StreamingPlaybackHandler PlaybackStarted;
		public event StreamingPlaybackHandler MusicDecoded;
		public event StreamingPlaybackHandler MusicBufferDepleted;

		public StreamingPlayback()
		{
			fileStream.PacketDecoded += HandlePacketDecoded;
		}

		/// <summary>Seconds played since the first packet.</summary>
		public double CurrentTime
		{
			get { return outputQueue == null ? 0 : outputQueue.CurrentTime; }
		}

		public bool Paused
		{
			get { return paused; }
		}

		public void ParseBytes(byte[] buffer, int count)
		{
			if (!stopped)
				fileStream.ParseBytes(buffer, count, false);
		}

		/// <summary>The stream has no more bytes.</summary>
		public void FlushAndClose()
		{
			bool nothingQueued;
			lock (this) {
				closed = true;
				nothingQueued = buffersQueued == 0;
			}
			Raise(MusicDecoded);
			if (nothingQueued)
				Raise(Finished);
		}

		void HandlePacketDecoded(object sender, PacketReceivedEventArgs e)
		{
			bool first = false;
			lock (this) {
				if (outputQueue == null) {
					outputQueue = new OutputAudioQueue(fileStream.StreamBasicDescription);
					outputQueue.OutputCompleted += HandleOutputCompleted;
					first = true;
					if (!paused)
						outputQueue.Start();
				}
				outputQueue.EnqueueBuffer(e.Data, e.PacketDescriptions);
				buffersQueued++;
			}
			if (first)
				Raise(PlaybackStarted);
		}

		void HandleOutputCompleted(object sender, BufferCompletedEventArgs e)
		{
			bool empty, finished;
			lock (this) {
				buffersQueued--;
				empty = buffersQueued == 0;
				finished = empty && closed;
			}
			if (finished)
				Raise(Finished);
			else if (empty)
				Raise(MusicBufferDepleted);
		}

		void Raise(StreamingPlaybackHandler handler)
		{
			if (handler != null && !stopped)
				handler(this);
		}

		public void Pause()
		{
			paused = true;
			if (outputQueue != null)
				outputQueue.Pause();
		}

		public void Play()
		{
			paused = false;
			if (outputQueue != null)
				outputQueue.Start();
		}

		public void Dispose()
		{
			stopped = true;
			if (outputQueue != null) {
				outputQueue.Stop(true);
				outputQueue.Dispose();
			}
		}
	}
}
