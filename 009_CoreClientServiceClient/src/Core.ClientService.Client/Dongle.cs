/*
 * Calls the native ViKey library to prove that a hardware key is present. EncryptionData finds a
 * key, logs in with the user password, then encrypts the UTF-8 token with the key's 3DES function,
 * and each failure maps to its own exception type. GetId reads the key's hardware id. Every call
 * uses device index 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Core.ClientService.Client
{
    /// <summary>
    /// 目前只使用了部分函数。。。
    /// </summary>
    public class Dongle
    {
        /// <summary>
        /// 获取加密数据。
        /// </summary>
        /// <exception cref="DongleIsNotFoundException"></exception>
        /// <exception cref="DonglePasswordIsWrongException"></exception>
        /// <exception cref="DongleEncryptException"></exception>
        public static byte[] EncryptionData(string userPassword, string token)
        {
            //查找加密锁
            if (VikeyFind() == 0)
            {
                // Thrown both when the native find call fails and when it reports zero devices.
                throw new DongleIsNotFoundException();
            }

            //根据UserPassword判断是否为有效用户
            if (!VikeyUserLogin(0, userPassword))
            {
                throw new DonglePasswordIsWrongException();
            }

            var sourceData = Encoding.UTF8.GetBytes(token);

            // The output buffer is the same size as the input; a token longer than 65535 bytes
            // makes Convert.ToUInt16 throw OverflowException.
            var bResult = new byte[sourceData.Length];
            //使用3DES密钥加密数据
            var ulRet = Vikey3DesEncrypt(0,
                Convert.ToUInt16(sourceData.Length), sourceData, bResult);
            // Any non-zero native return is treated as failure.
            if (ulRet != 0)
            {
                throw new DongleEncryptException();
            }

            return bResult;
        }

        public static string GetId()
        {
            var pdwHid = (uint) 0;
            var ulRet = VikeyGetHID(0, ref pdwHid); //查找加密锁
            if (ulRet != 0)
            {
                throw new DongleIsNotFoundException();
            }

            // The hardware id is returned as a decimal string.
            return pdwHid.ToString();
        }

        #region Vikey.dll

        [DllImport("ViKey")]
        private static extern uint VikeyFind(ref uint pdwCount);

        /// <summary>
        /// Collapses a failed native call and a zero count to 0, so callers cannot tell them apart.
        /// </summary>
        private static int VikeyFind()
        {
            var pdwCount = (uint) 0;
            var ulRet = VikeyFind(ref pdwCount);
            if (ulRet != 0)
            {
                return 0;
            }

            return (int) pdwCount;
        }

        [DllImport("ViKey")]
        private static extern uint VikeyUserLogin(ushort index, byte[] pUserPassword);


        /// <summary>
        /// An index outside 0 to 65535 throws OverflowException; only a native return of 0 counts
        /// as success.
        /// </summary>
        public static bool VikeyUserLogin(int index, string pwd)
        {
            var by = Encoding.UTF8.GetBytes(pwd);
            var ulRet = VikeyUserLogin(Convert.ToUInt16(index), by);
            var isSuccess = ulRet == 0;
            return isSuccess;
        }

        [DllImport("ViKey")]
        private static extern uint Vikey3DesEncrypt(ushort index, ushort length, byte[] source, byte[] result);

        [DllImport("ViKey")]
        public static extern uint VikeyGetHID(ushort index, ref uint pdwHid);

        #endregion
    }

    /// <summary>
    /// These exceptions carry no message, so callers tell them apart only by type.
    /// </summary>
    public class DongleIsNotFoundException : Exception
    {
    }

    public class DonglePasswordIsWrongException : Exception
    {
    }

    public class DongleEncryptException : Exception
    {
    }
}
