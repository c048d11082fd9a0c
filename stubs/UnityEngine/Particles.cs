// Part of the stand-in for the Unity engine: particle systems as data. Play, Stop, Pause, Clear and
// Emit set the play state and the particles (an emitted particle lives its start lifetime); the
// module structs write through to their system. Nothing is simulated or drawn.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float lifetime { get => remainingLifetime; set => remainingLifetime = value; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
            public Color32 color { get => startColor; set => startColor = value; }
            public float startSize { get; set; }
            public float size { get => startSize; set => startSize = value; }
            /// <summary>
            /// This stub keeps one size for all axes: it stores x on set and returns that value on
            /// every axis. Unity keeps a separate size for each axis.
            /// </summary>
            public Vector3 startSize3D { get => new Vector3(startSize, startSize, startSize); set => startSize = value.x; }
            public float rotation { get; set; }
            /// <summary>
            /// Only the z angle is kept in this stub, whereas Unity keeps a rotation on each axis.
            /// </summary>
            public Vector3 rotation3D { get => new Vector3(0f, 0f, rotation); set => rotation = value.z; }
            public float angularVelocity { get; set; }
            public uint randomSeed { get; set; }
            public Vector3 axisOfRotation { get; set; }
            /// <summary>
            /// Both return the particle's start values and ignore the system in this stub, whereas
            /// Unity applies the system's over-lifetime modules to the current color and size.
            /// </summary>
            public Color32 GetCurrentColor(ParticleSystem system) => startColor;
            public float GetCurrentSize(ParticleSystem system) => startSize;
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) : this() { constantMax = constant; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) : this() { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; curveMax = curve; }
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get => constantMax; set => constantMax = value; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get => curveMax; set => curveMax = value; }
            public AnimationCurve curveMin { get; set; }
            public AnimationCurve curveMax { get; set; }
            public float Evaluate(float time) => Evaluate(time, 1f);
            public float Evaluate(float time, float lerpFactor)
            {
                switch (mode)
                {
                    case ParticleSystemCurveMode.TwoConstants: return constantMin + (constantMax - constantMin) * lerpFactor;
                    case ParticleSystemCurveMode.Curve: return curveMax != null ? curveMax.Evaluate(time) * curveMultiplier : 0f;
                    case ParticleSystemCurveMode.TwoCurves:
                        float a = curveMin != null ? curveMin.Evaluate(time) : 0f, b = curveMax != null ? curveMax.Evaluate(time) : 0f;
                        return (a + (b - a) * lerpFactor) * curveMultiplier;
                    default: return constantMax;
                }
            }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) : this() { colorMax = color; }
            public MinMaxGradient(Color min, Color max) : this() { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = max; }
            public MinMaxGradient(Gradient gradient) : this() { mode = ParticleSystemGradientMode.Gradient; gradientMax = gradient; }
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get => colorMax; set => colorMax = value; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Gradient gradient { get => gradientMax; set => gradientMax = value; }
            public Gradient gradientMin { get; set; }
            public Gradient gradientMax { get; set; }
            public Color Evaluate(float time) => mode == ParticleSystemGradientMode.Gradient && gradientMax != null ? gradientMax.Evaluate(time) : colorMax;
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem system) { s = system; }
            public float duration { get => s.m_Duration; set => s.m_Duration = value; }
            public bool loop { get => s.loop; set => s.loop = value; }
            public bool prewarm { get => s.m_Prewarm; set => s.m_Prewarm = value; }
            /// <summary>
            /// These setters keep only constantMax, so a random-between-two-constants or curve
            /// value shrinks to its upper constant in this stub. Unity keeps the whole MinMaxCurve
            /// with its mode. The getters here hand back a constant curve through the float
            /// conversion.
            /// </summary>
            public MinMaxCurve startDelay { get => s.startDelay; set => s.startDelay = value.constantMax; }
            public MinMaxCurve startLifetime { get => s.startLifetime; set => s.startLifetime = value.constantMax; }
            public MinMaxCurve startSpeed { get => s.startSpeed; set => s.startSpeed = value.constantMax; }
            public MinMaxCurve startSize { get => s.startSize; set => s.startSize = value.constantMax; }
            public MinMaxCurve startRotation { get => s.startRotation; set => s.startRotation = value.constantMax; }
            /// <summary>
            /// Here the multipliers overwrite the constant itself, whereas in Unity they scale the
            /// curve. For a constant curve both give the same value.
            /// </summary>
            public float startLifetimeMultiplier { get => s.startLifetime; set => s.startLifetime = value; }
            public float startSpeedMultiplier { get => s.startSpeed; set => s.startSpeed = value; }
            public float startSizeMultiplier { get => s.startSize; set => s.startSize = value; }
            /// <summary>
            /// Only colorMax is kept, so a gradient or a pair of colors is lost in this stub,
            /// unlike Unity, which keeps the whole MinMaxGradient.
            /// </summary>
            public MinMaxGradient startColor { get => s.startColor; set => s.startColor = value.color; }
            public MinMaxCurve gravityModifier { get => s.gravityModifier; set => s.gravityModifier = value.constantMax; }
            public ParticleSystemSimulationSpace simulationSpace { get => s.simulationSpace; set => s.simulationSpace = value; }
            public float simulationSpeed { get => s.playbackSpeed; set => s.playbackSpeed = value; }
            public ParticleSystemScalingMode scalingMode { get => s.scalingMode; set => s.scalingMode = value; }
            public bool playOnAwake { get => s.playOnAwake; set => s.playOnAwake = value; }
            public int maxParticles { get => s.maxParticles; set => s.maxParticles = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem system) { s = system; }
            public bool enabled { get => s.m_EmissionEnabled; set => s.m_EmissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => s.m_Rate; set => s.m_Rate = value; }
            public MinMaxCurve rate { get => s.m_Rate; set => s.m_Rate = value; }
            public float rateOverTimeMultiplier { get => s.m_Rate.constantMax; set { MinMaxCurve r = s.m_Rate; r.constantMax = value; s.m_Rate = r; } }
            public MinMaxCurve rateOverDistance { get => s.m_RateOverDistance; set => s.m_RateOverDistance = value; }
        }

        float m_Duration = 5f;
        bool m_Prewarm, m_EmissionEnabled = true;
        MinMaxCurve m_Rate = new MinMaxCurve(10f), m_RateOverDistance;
        [NonSerialized] bool m_Playing, m_Paused;
        [NonSerialized] List<Particle> m_Particles = new List<Particle>();
        [NonSerialized] List<double> m_Deaths = new List<double>();

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float startRotation { get; set; }
        public Vector3 startRotation3D { get; set; }
        public float gravityModifier { get; set; }
        public int maxParticles { get; set; } = 1000;
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public ParticleSystemScalingMode scalingMode { get; set; } = ParticleSystemScalingMode.Local;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;
        public float time { get; set; }
        public float duration => m_Duration;
        public float emissionRate { get => m_Rate.constantMax; set { MinMaxCurve r = m_Rate; r.constantMax = value; m_Rate = r; } }
        public bool enableEmission { get => m_EmissionEnabled; set => m_EmissionEnabled = value; }

        public bool isPlaying => m_Playing;
        public bool isPaused => m_Paused;
        public bool isStopped => !m_Playing && !m_Paused && particleCount == 0;
        public bool isEmitting => m_Playing && m_EmissionEnabled;
        public int particleCount { get { Expire(); return m_Particles.Count; } }

        internal override void OnActivated() { if (playOnAwake) Play(false); }

        // The particles whose lifetime has run out are gone.
        void Expire()
        {
            for (int i = m_Particles.Count - 1; i >= 0; i--)
                if (m_Deaths[i] <= Time.s_Time) { m_Particles.RemoveAt(i); m_Deaths.RemoveAt(i); }
        }
        IEnumerable<ParticleSystem> WithChildren(bool withChildren) =>
            withChildren ? (IEnumerable<ParticleSystem>)GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (ParticleSystem p in WithChildren(withChildren)) { p.m_Playing = true; p.m_Paused = false; } }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (ParticleSystem p in WithChildren(withChildren))
            {
                p.m_Playing = p.m_Paused = false;
                p.time = 0f;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.Clear(false);
            }
        }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { foreach (ParticleSystem p in WithChildren(withChildren)) if (p.m_Playing) { p.m_Playing = false; p.m_Paused = true; } }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { foreach (ParticleSystem p in WithChildren(withChildren)) { p.m_Particles.Clear(); p.m_Deaths.Clear(); } }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) { foreach (ParticleSystem p in WithChildren(withChildren)) if (p.m_Playing || p.particleCount > 0) return true; return false; }
        public void Simulate(float t) => Simulate(t, true, true);
        public void Simulate(float t, bool withChildren) => Simulate(t, withChildren, true);
        public void Simulate(float t, bool withChildren, bool restart) => Simulate(t, withChildren, restart, true);
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            foreach (ParticleSystem p in WithChildren(withChildren))
            {
                if (restart) { p.Clear(false); p.time = 0f; }
                // Here Simulate only moves time forward and leaves the system paused. Particle
                // deaths run on the global clock and nothing is emitted, so simulating neither
                // ages nor spawns particles, whereas Unity fast-forwards emission and particle
                // ages by t.
                p.time += t;
                p.m_Playing = false;
                p.m_Paused = true;
            }
        }

        public void Emit(int count)
        {
            // In this stub every particle from one call starts at one point with one velocity. For
            // example, Emit(3) in Local space with startSpeed 5 gives three particles at (0,0,0)
            // moving at (0,0,5), whereas Unity places and aims them through the shape module.
            Vector3 at = simulationSpace == ParticleSystemSimulationSpace.World ? transform.position : Vector3.zero;
            Vector3 velocity = (simulationSpace == ParticleSystemSimulationSpace.World ? transform.forward : Vector3.forward) * startSpeed;
            for (int i = 0; i < count; i++)
                Add(new Particle { position = at, velocity = velocity, startLifetime = startLifetime, remainingLifetime = startLifetime, startColor = startColor, startSize = startSize, rotation = startRotation });
        }
        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color32 color) =>
            Add(new Particle { position = position, velocity = velocity, startSize = size, startLifetime = lifetime, remainingLifetime = lifetime, startColor = color });
        public void Emit(Particle particle) => Add(particle);
        void Add(Particle p)
        {
            Expire();
            if (m_Particles.Count >= maxParticles) return;
            m_Particles.Add(p);
            m_Deaths.Add(Time.s_Time + p.remainingLifetime);
        }

        public int GetParticles(Particle[] particles)
        {
            Expire();
            int n = Math.Min(particles.Length, m_Particles.Count);
            for (int i = 0; i < n; i++)
            {
                Particle p = m_Particles[i];
                p.remainingLifetime = (float)(m_Deaths[i] - Time.s_Time);
                particles[i] = p;
            }
            return n;
        }
        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles.Clear();
            m_Deaths.Clear();
            for (int i = 0; i < Math.Min(size, particles.Length); i++)
                if (particles[i].remainingLifetime > 0f) Add(particles[i]);
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
        public float cameraVelocityScale { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public float minParticleSize { get; set; }
        public Mesh mesh { get; set; }
        public float sortingFudge { get; set; }
        public Vector3 pivot { get; set; }
    }

    // The legacy particle emitter (Unity 4), as data.
    public struct Particle
    {
        public Vector3 position { get; set; }
        public Vector3 velocity { get; set; }
        public float energy { get; set; }
        public float startEnergy { get; set; }
        public float size { get; set; }
        public float rotation { get; set; }
        public float angularVelocity { get; set; }
        public Color color { get; set; }
    }
    public class ParticleEmitter : Component
    {
        public bool enabled { get; set; } = true;
        public bool emit { get; set; } = true;
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
        public float minEnergy { get; set; } = 3f;
        public float maxEnergy { get; set; } = 3f;
        public float minEmission { get; set; } = 50f;
        public float maxEmission { get; set; } = 50f;
        public float emitterVelocityScale { get; set; } = 0.05f;
        public Vector3 worldVelocity { get; set; }
        public Vector3 localVelocity { get; set; }
        public Vector3 rndVelocity { get; set; }
        public bool useWorldSpace { get; set; } = true;
        public bool rndRotation { get; set; }
        public float angularVelocity { get; set; }
        public float rndAngularVelocity { get; set; }
        public Particle[] particles { get; set; } = new Particle[0];
        public int particleCount => particles.Length;
        public void ClearParticles() => particles = new Particle[0];
        public void Emit() => Emit((int)maxEmission);
        /// <summary>
        /// Both Emit overloads and Simulate have empty bodies in this stub, so particles changes
        /// only by assignment or ClearParticles, whereas Unity's legacy emitter spawns and moves
        /// particles.
        /// </summary>
        public void Emit(int count) { }
        public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
        public void Simulate(float deltaTime) { }
    }
}
