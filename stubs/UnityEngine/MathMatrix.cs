// Stand-in for UnityEngine.Matrix4x4: a 4x4 float matrix (mRC = row R, column C) with the identity
// and TRS.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        public float m00, m10, m20, m30;
        public float m01, m11, m21, m31;
        public float m02, m12, m22, m32;
        public float m03, m13, m23, m33;

        public static Matrix4x4 identity
        {
            get { Matrix4x4 m = default; m.m00 = 1f; m.m11 = 1f; m.m22 = 1f; m.m33 = 1f; return m; }
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Matrix4x4 m = default;
            m.SetTRS(pos, q, s);
            return m;
        }
        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            float x = q.x, y = q.y, z = q.z, w = q.w;
            m00 = (1f - 2f * (y * y + z * z)) * s.x; m01 = 2f * (x * y - w * z) * s.y; m02 = 2f * (x * z + w * y) * s.z; m03 = pos.x;
            m10 = 2f * (x * y + w * z) * s.x; m11 = (1f - 2f * (x * x + z * z)) * s.y; m12 = 2f * (y * z - w * x) * s.z; m13 = pos.y;
            m20 = 2f * (x * z - w * y) * s.x; m21 = 2f * (y * z + w * x) * s.y; m22 = (1f - 2f * (x * x + y * y)) * s.z; m23 = pos.z;
            m30 = 0f; m31 = 0f; m32 = 0f; m33 = 1f;
        }
    }
}
