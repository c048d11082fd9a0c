/*
 * Simulates damped ripple waves on a height grid kept in two buffers, each padded by
 * bufferEdgeSize cells on every side. Callers disturb the grid with CreatePointDepth or
 * CreateRippleBend in unpadded coordinates, advance it with UpdateWithTimeDelta, which runs whole
 * fixed steps of UpdateBuffers, and read heights with ValueAtXY or SmoothedValueAtXY. The
 * swapBuffers flag decides which buffer reads and writes use, and every step flips it.
 */
using UnityEngine;

public class SFWaveRippleGrid
{
		/// <summary>
		/// Equals 1 minus DefaultWaveDampening, that is 1/32.
		/// </summary>
		public const float DefaultWaveDampeningOneMinus = 0.03125f;

		public const float DefaultWaveDampening = 0.96875f;

		private int bufferEdgeSize = 5;

		private int bufferWidth;

		private int bufferHeight;

		private float[,] bufferA;

		private float[,] bufferB;

		public float Propagation = 0.5f;

		public float Dampening = DefaultWaveDampening;

		public float TimeScalar = 1f;

		private bool swapBuffers;

		/// <summary>
		/// One step lasts 1/60 second of scaled time.
		/// </summary>
		private float singleFrameLength = 0.0166666675f;

		/// <summary>
		/// The fraction of a step carried over to the next update, from 0 up to but not including
		/// 1.
		/// </summary>
		private float leftOverPercentage;

		private int maxFramesPerUpdate = 10;

		public SFWaveRippleGrid(int width, int height)
		{
				// Padding adds bufferEdgeSize cells on each side: a 100 by 50 grid allocates 110
				// by 60.
				this.bufferWidth = width + this.bufferEdgeSize * 2;
				this.bufferHeight = height + this.bufferEdgeSize * 2;
				this.bufferA = new float[this.bufferWidth, this.bufferHeight];
				this.bufferB = new float[this.bufferWidth, this.bufferHeight];
		}

		public int Width {
				get {
						return this.bufferWidth - this.bufferEdgeSize * 2;
				}
		}

		public int Height {
				get {
						return this.bufferHeight - this.bufferEdgeSize * 2;
				}
		}

		public void UpdateWithTimeDelta (float timeDelta)
		{
				// Example: 0.05 s at TimeScalar 1 with 0.4 carried over gives 3.4, so three steps
				// run and 0.4 carries on. When more than maxFramesPerUpdate steps are requested,
				// only 10 run and the rest are dropped, because the remainder is taken from
				// framesRequested.
				float framesRequestedExact = timeDelta * this.TimeScalar / this.singleFrameLength + this.leftOverPercentage;
				int framesRequested = (int)framesRequestedExact;
				int framesToUpdate = (framesRequested <= this.maxFramesPerUpdate) ? framesRequested : this.maxFramesPerUpdate;
				for (int i = 0; i < framesToUpdate; i++) {
						this.UpdateBuffers ();
				}
				this.leftOverPercentage = framesRequestedExact - (float)framesRequested;
		}

		public void UpdateBuffers ()
		{
				// Each step overwrites the buffer that reads use with half the sum of the other
				// buffer's four neighbors minus its own old value, scaled by Dampening; the flip
				// then moves reads and writes to the other buffer.
				float[,] sourceBuffer = (!this.swapBuffers) ? this.bufferA : this.bufferB;
				float[,] destinationBuffer = (!this.swapBuffers) ? this.bufferB : this.bufferA;
				// The outermost rows and columns are never updated, so neighbor lookups stay
				// inside the arrays.
				for (int i = 1; i < this.bufferWidth - 1; i++) {
						for (int j = 1; j < this.bufferHeight - 1; j++) {
								float leftRightTopBottomAverage = (destinationBuffer [i - 1, j] + destinationBuffer [i + 1, j] + destinationBuffer [i, j - 1] + destinationBuffer [i, j + 1]) / 2f;
								sourceBuffer [i, j] = (leftRightTopBottomAverage - sourceBuffer [i, j]) * this.Dampening;
						}
				}
				this.swapBuffers = !this.swapBuffers;
		}

		public void Clear ()
		{
				for (int i = 0; i < this.bufferWidth; i++) {
						for (int j = 0; j < this.bufferHeight; j++) {
								this.bufferA [i, j] = (this.bufferB [i, j] = 0f);
						}
				}
		}

		public float ValueAtXY (int x, int y)
		{
				// Logical coordinates are shifted by the padding, so x values down to
				// -bufferEdgeSize still reach padding cells.
				return (!this.swapBuffers) ? this.bufferA [x + this.bufferEdgeSize, y + this.bufferEdgeSize] : this.bufferB [x + this.bufferEdgeSize, y + this.bufferEdgeSize];
		}

		public float SmoothedValueAtXY (int x, int y)
		{
				// Interpolates toward the other buffer by the leftover step fraction, which
				// smooths the output between fixed steps.
				return this.ValueAtXYWithLerp (x, y, this.leftOverPercentage);
		}

		public float ValueAtXYWithLerp (int x, int y, float interpolation)
		{
				float[,] sourceBuffer = (!this.swapBuffers) ? this.bufferA : this.bufferB;
				float[,] destinationBuffer = (!this.swapBuffers) ? this.bufferB : this.bufferA;
				float sourceValue = sourceBuffer [x + this.bufferEdgeSize, y + this.bufferEdgeSize];
				float destinationValue = destinationBuffer [x + this.bufferEdgeSize, y + this.bufferEdgeSize];
				return Mathf.Lerp (sourceValue, destinationValue, interpolation);
		}

		public void AddValueToXY (float val, int x, int y)
		{
				// Reads and writes the same buffer, so the addition lands on the value ValueAtXY
				// would return.
				float curVal = val + this.ValueAtXY (x, y);
				this.SetValueForXY (curVal, x, y);
		}

		public void SetValueForXY (float val, int x, int y)
		{
				float[,] buffer = (!this.swapBuffers) ? this.bufferA : this.bufferB;
				buffer [x + this.bufferEdgeSize, y + this.bufferEdgeSize] = val;
		}

		public bool CoordinateXYisWithinBounds (int x, int y)
		{
				int totalEdgeSize = this.bufferEdgeSize * 2;
				return x >= 0 && x < this.bufferWidth - totalEdgeSize && y >= 0 && y < this.bufferHeight - totalEdgeSize;
		}

		public void CreatePointDepth (float xPos, float yPos, float depth, bool additive, bool safetyCheck)
		{
				int x = (int)xPos;
				int y = (int)yPos;
				// Positions are truncated toward zero, so 3.9 maps to cell 3. Without safetyCheck,
				// points outside the logical area are written into the padding, or past it and
				// outside the arrays.
				if (safetyCheck && !this.CoordinateXYisWithinBounds (x, y)) {
						return;
				}
				if (additive) {
						this.AddValueToXY (depth, x, y);
				} else {
						this.SetValueForXY (depth, x, y);
				}
		}

		public void CreateRippleBend (SFWaveRippleType rippleType, float xPos, float yPos, float radius, float depth, bool additive, bool safetyCheck)
		{
				float dist;
				float val;
				// Scans a square whose half-width is radius + 1 truncated; radius 2.5 gives 3 and
				// a 7 by 7 square. Only cells within the Euclidean radius are kept.
				int iWidth = (int)(radius + 1f);
				for (int i = -iWidth; i <= iWidth; i++) {
						for (int j = -iWidth; j <= iWidth; j++) {
								dist = Mathf.Sqrt ((float)(i * i + j * j));
								if (dist <= radius) {
										int xx = (int)xPos + i;
										int yy = (int)yPos + j;
										if (!safetyCheck || this.CoordinateXYisWithinBounds (xx, yy)) {
												val = this.DepthValueForType (rippleType, dist, radius, depth);
												if (additive)
														this.AddValueToXY (val, xx, yy);
												else
														this.SetValueForXY (val, xx, yy);
										}
								}
						}
				}
		}

		public float DepthValueForType (SFWaveRippleType rippleType, float dist, float radius, float depth)
		{
				// Sine eases from depth at the center to 0 at the radius, with depth / 2 halfway
				// between.
				if (rippleType == SFWaveRippleType.Sine) {
						float percent = 1f - dist / radius;
						percent = percent * 2f - 1f;
						return depth * (1f + Mathf.Sin (percent * Mathf.PI / 2f)) / 2f;
				}
				if (rippleType == SFWaveRippleType.Cone) {
						// Linear falloff: radius 4, depth 2 and distance 1 give 3 × 0.5 = 1.5.
						return (radius - dist) * (depth / radius);
				}
				if (rippleType == SFWaveRippleType.HemiSphere) {
						// A spherical cap: radius 5, depth 1 and distance 3 give 4 × 0.2 = 0.8.
						return Mathf.Sqrt (radius * radius - dist * dist) * (depth / radius);
				}
				return 0f;
		}
}
