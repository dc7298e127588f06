/*
 * Wraps the native ViKey dongle library to store a 16-byte Guid on a hardware key and later check
 * a Guid against what the key holds. Both public entry points run the same sequence: enumerate
 * keys, log in to the key at the given index with a password, then write or read 16 bytes at
 * address 0, returning false at whichever stage fails. Private overloads turn the native uint
 * status codes into bools, with 0 meaning success. A helper class does a write and then a
 * read-back check with a fresh Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;

namespace Client.Basic
{
    /// <summary>
    /// 加密狗操作类
    /// </summary>
    public class EncryptionDog
    {
        /// <summary>
        /// 寻找加密狗
        /// </summary>
        /// <param name="pdwCount">返回加密狗的个数</param>
        [DllImport("ViKey", EntryPoint = "VikeyFind")]
        public static extern uint VikeyFind(ref uint pdwCount);


        /// <summary>
        /// 加密狗登录
        /// index=[0~125]用于索引硬件加密锁， pUserPassword为用户口令，用于初次登录到特定索引的硬件加密锁
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="pUserPassword">默认密码或者动态密码</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "VikeyUserLogin")]
        public static extern uint VikeyUserLogin(ushort index, byte[] pUserPassword);


        /// <summary>
        /// 加密狗退出
        /// index=[0~125]用于索引硬件加密锁
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "VikeyLogoff")]
        public static extern uint VikeyLogoff(ushort index);

        /// <summary>
        /// 读加密狗
        /// index=[0~125]用于索引硬件加密锁
        /// pBuffer指向接收返回数据的缓冲区, pStartAddress=[0~4095]为起始地址（Byte）， pBufferLength是读数据的长度(Byte）。
        /// 用户做OEM开发时它的范围为0~4095，用户做产品开发时它的范围为0~3899。
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="pStartAddress">开始地址</param>
        /// <param name="pBufferLength">长度 ,将映射到下面的参数pBuffer,只能是8byte的整倍数</param>
        /// <param name="pBuffer">用于接收返回参数</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "VikeyReadData")]
        public static extern uint VikeyReadData(ushort index, ushort pStartAddress,
                ushort pBufferLength, byte[] pBuffer);


        /// <summary>
        /// 写加密狗
        /// index=[0~125]用于索引硬件加密锁
        /// pBuffer指向要写入数据的缓冲区, pStartAddress=[0~4095]为起始地址（Byte）， pBufferLength是写数据的长度(Byte）。
        /// 用户做OEM开发时它的范围为0~4095，用户做产品开发时它的范围为0~3899。
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="pStartAddress">开始地址</param>
        /// <param name="pBufferLength">长度 ,将映射到下面的参数pBuffer,只能是8byte的整倍数</param>
        /// <param name="pBuffer">要写入的数据</param>
        /// <returns></returns>
        [DllImport("ViKey", EntryPoint = "VikeyWriteData")]
        public static extern uint VikeyWriteData(ushort index, ushort pStartAddress,
               ushort pBufferLength, byte[] pBuffer);



        /// <summary>
        /// 将数据写入加密狗
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="defaultUserPassword">默认密码或者动态密码,默认UserTest</param>
        /// <param name="writeData">写入的数据</param>
        /// <returns></returns>
        public static bool WriteDataToEncryptionDog(int index, string defaultUserPassword, Guid writeData)
        {
            // Returns false before touching the key when enumeration reports no devices.
            if (VikeyFind().Count <= 0)
                return false;
            // Because of the argument types, this resolves to the private (int, string) wrapper
            // rather than the extern (ushort, byte[]) import. The wrapper returns true only on a
            // zero native status.
            var resultLogin = VikeyUserLogin(index, defaultUserPassword);
            if (resultLogin == false)
                return resultLogin;

            // The Guid always takes 16 bytes written at address 0, a multiple of 8 as the import's
            // notes require. Each write overwrites that same block.
            var resultSend = VikeyWriteData(index, writeData);

            return resultSend;
        }

        /// <summary>
        /// 读出加密狗数据，判断是否匹配 如果匹配，返回true
        /// </summary>
        /// <param name="writeData">需要判断是否和加密狗中的数据匹配的数据</param>
        /// <param name="defaultUserPassword">默认密码或者动态密码,默认UserTest</param>
        /// <param name="index">加密狗编号</param>
        public static bool ReadDataFromEncryptionDog(int index, string defaultUserPassword, Guid writeData)
        {
            if (VikeyFind().Count <= 0)
                return false;
            var result = VikeyUserLogin(index, defaultUserPassword);
            if (result == false)
                return result;
            // The login flag is reused for the comparison result, so false here means either a
            // failed read or a mismatch.
            result = VikeyReadData(index, writeData);

            return result;
        }

        /// <summary>
        /// 寻找加密狗
        /// 1. 根据id或者机器名查找加密狗个数
        /// 2. 读取或写入数据块
        /// 3. 读取或写入安全步长
        /// 4. 读取或写入索引
        /// index=[0~125]用于索引硬件加密锁， pUserPassword为用户口令，用于初次登录到特定索引的硬件加密锁
        /// </summary>
        private static List<int> VikeyFind()
        {
            // The native call fills m with the number of keys found. A nonzero return status skips
            // the count and yields a one-element list instead.
            UInt32 m = 0;
            var result = VikeyFind(ref m);
            if (result != 0)
                return new List<int> { 99 };
            int j = Convert.ToInt32(m);
            var list = new List<int>();
            // Builds the usable indexes 0..count-1. For example, two keys found give {0, 1}, and
            // zero keys give an empty list.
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
        private static bool VikeyUserLogin(int index, string defaultUserPassword)
        {
            // Encoding.Default depends on the runtime and machine (the ANSI code page on .NET
            // Framework), so a non-ASCII password can encode to different bytes here than in the
            // UTF-8 login of EncryptionDogFinalClient.
            var passBytes = Encoding.Default.GetBytes(defaultUserPassword);
            // Convert.ToUInt16 throws OverflowException for a negative index or one above 65535,
            // so a bad index surfaces as an exception rather than false.
            var result = VikeyUserLogin(Convert.ToUInt16(index), passBytes);

            return result == 0;
        }

        /// <summary>
        /// 将数据写入加密狗
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="writeData">要写入的数据信息：16个字节 8byte的整倍数</param>
        private static bool VikeyWriteData(int index, Guid writeData)
        {
            // Guid.ToByteArray always yields 16 bytes, matching the length passed to the native
            // write.
            var dataToByteArray = writeData.ToByteArray();

            var result = VikeyWriteData(Convert.ToUInt16(index), 0, 16, dataToByteArray);
            return result == 0;
        }

        /// <summary>
        /// 读出加密狗的信息
        /// </summary>
        /// <param name="index">加密狗编号</param>
        /// <param name="writeData">写入加密狗的数据</param>
        /// <returns>是否和加密狗中的数据匹配</returns>
        private static bool VikeyReadData(int index, Guid writeData)
        {
            var readFromDataToByteArray = new byte[16];

            var result = VikeyReadData(Convert.ToUInt16(index), 0, 16, readFromDataToByteArray);

            if (result != 0)
                return false;

            // new Guid(byte[]) reverses ToByteArray, so a key holding the bytes written by
            // VikeyWriteData gives an equal Guid.
            var readFromEncryptionDog = new Guid(readFromDataToByteArray);
            // Round-tripping the expected Guid through its bytes produces a value equal to
            // writeData, so the comparison is byte-for-byte.
            var writeToEncryptionDog = new Guid(writeData.ToByteArray());
            var resultCompareBoth = readFromEncryptionDog.Equals(writeToEncryptionDog);

            return resultCompareBoth;
        }

        /// <summary>
        /// 退出加密狗
        /// </summary>
        /// <param name="index">加密狗编号</param>
        private static bool VikeyLogOff(int index)
        {
            // Logs out of the key at this index and returns true only on a zero status.
            var result = VikeyLogoff(Convert.ToUInt16(index));
            return result == 0;
        }
    }

    /// <summary>
    /// 加密狗的辅助类，方便直接调用
    /// </summary>
    public class EncryptionDogHelper
    {
        public static void WatchLogin()
        {
            // A fresh Guid on each call means the read-back check below can only match if this
            // run's write reached the key.
            var id = Guid.NewGuid();
            var passwords = "usertest";
            // 将加密狗自家产品的登录信息写入加密狗中
            EncryptionDog.WriteDataToEncryptionDog(0, passwords, id);
            // 写入的信息用于比较用
            var authorizedInput = id;
            // 从加密狗中读取信息，与授权信息进行比较
            var login = EncryptionDog.ReadDataFromEncryptionDog(0, passwords, authorizedInput);
        }
    }
}
