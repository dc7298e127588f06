/*
 * Uses the ViKey dongle to encrypt a token with 3DES. It checks that a key is present, logs in to
 * the key at index 0, loads the secret's UTF-8 bytes onto it as the 3DES key, then encrypts the
 * token's UTF-8 bytes into an output buffer. Each native call returns a uint status where 0 means
 * success, and any failure ends the sequence with false. The order matters because the encryption
 * call works on the device the earlier steps logged into and keyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Client.Basic
{
    /// <summary>
    /// 加密狗操作类
    /// </summary>
    public class EncryptionDogFinalClient
    {
        /// <summary>
        /// 寻找加密狗
        /// </summary>
        /// <param name="pdwCount">返回加密狗的个数</param>
        [DllImport("ViKey", EntryPoint = "VikeyFind")]
        private static extern uint VikeyFind(ref uint pdwCount);

        /// <summary>
        /// 加密狗登录
        /// index是加密锁索引，取值范围为0~125
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="pUserPassword">默认密码或者动态密码</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "VikeyUserLogin")]
        private static extern uint VikeyUserLogin(ushort index, byte[] pUserPassword);

        /// <summary>
        /// 3Des加密密钥
        /// </summary>
        /// <param name="index">加密狗编号 0~125</param>
        /// <param name="desKey">密钥,该值可用任意16字节长度；如果该值是null指针，表示清除3DES密钥</param>
        /// <param name="pType">0：客户端计算</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "Vikey3DesSetKey")]
        public static extern uint Vikey3DesSetKey(ushort index, byte[] desKey, uint pType);

        /// <summary>
        /// 3Des加密
        /// </summary>
        /// <param name="index">加密狗编号 0~125</param>
        /// <param name="length">长度</param>
        /// <param name="source">源数据</param>
        /// <param name="result">返回的数据</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "Vikey3DesEncrypt")]
        private static extern uint Vikey3DesEncrypt(
                ushort index, 
                ushort length, 
                byte[] source,
                byte[] result);

        /// <summary>
        /// 登录加密狗，设定3DES密钥，并用加密狗加密token
        /// </summary>
        /// <param name="userPassword">用户口令</param>
        /// <param name="secretKey">3DES密钥</param>
        /// <param name="token">要加密的数据</param>
        /// <param name="data">加密后的数据</param>
        /// <returns>是否成功</returns>
        public static bool TryGetEncryptionData(string userPassword, string secretKey, string token, out byte[] data)
        {
            // Set first so the out parameter is null on every early false return.
            data = null;

            if (VikeyFind().Count <= 0)
                return false;
            var resultLogin = VikeyUserLogin(0, userPassword);

            if (resultLogin == false)
                return false;

            // The secret's UTF-8 bytes go to the device unchanged. The import's notes describe the
            // key as 16 bytes, but nothing here checks or adjusts the length.
            byte[] byteSecretKey = Encoding.UTF8.GetBytes(secretKey);

            #region 获得用于收解密的3des算法的密钥
            var resultKey = Vikey3DesSetKey(0, byteSecretKey, 1);

            if (resultKey != 0)
                return false;

            #endregion

            byte[] byteTgtList = Encoding.UTF8.GetBytes(token);

            // The output buffer has exactly the token's encoded length. For example, a 5-character
            // ASCII token gives a 5-byte buffer and a length argument of 5.
            data = new byte[byteTgtList.Length];
            #region 使用3des算法加密

            // Convert.ToUInt16 throws OverflowException if the token encodes to more than 65535
            // bytes.
            var resultData = Vikey3DesEncrypt(0, Convert.ToUInt16(byteTgtList.Length), byteTgtList, data);

            #endregion
            return resultData == 0;           
        }

        /// <summary>
        /// 寻找加密狗
        /// 1. 根据id或者机器名查找加密狗个数
        /// 2. 读取或写入数据块
        /// 3. 读取或写入安全步长
        /// 4. 读取或写入索引
        /// 返回的index索引用于索引硬件加密锁，UserPassword用于初次登录到特定索引的硬件加密锁
        /// index，索引范围（0~125）
        /// UserPassword(用户口令)用于登录硬件加密锁，这样硬件加密锁才能与系统进行数据通信
        /// </summary>
        private static List<int> VikeyFind()
        {
            // m receives the device count. A nonzero status returns a one-element list instead of
            // the indexes.
            uint m = 0;
            var result = VikeyFind(ref m);

            if (result != 0)
                return new List<int> { 99 };
            int j = Convert.ToInt32(m);
            var list = new List<int>();
            for (int i = 0; i < j; i++)
            {
                list.Add(i);
            }
            return list;
        }

        /// <summary>
        /// 登录加密狗
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="defaultUserPassword">默认密码或者动态密码,默认UserTest</param>
        public static bool VikeyUserLogin(int index, string defaultUserPassword)
        {
            // This uses UTF-8, unlike the Encoding.Default wrapper in EncryptionDog, so the two
            // classes send the same bytes only for passwords that encode identically in both, such
            // as ASCII ones.
            var passBytes = Encoding.UTF8.GetBytes(defaultUserPassword);
            var result = VikeyUserLogin(Convert.ToUInt16(index), passBytes);

            return result == 0;
        }
    }
}
