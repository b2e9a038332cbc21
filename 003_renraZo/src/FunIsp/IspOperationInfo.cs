/*
 * A serializable set of public fields describing one ISP operation and its options, such as the
 * target region, the file, how the session ends and the erase unit. The action, interface and type
 * fields start out as Program, Lpc and Isp, and Clone produces a shallow member-wise copy.
 */
using System;

using renraZo.Util;

namespace renraZo.FunIsp
{
    /// <summary>
    /// Operation 選項下的設定集合
    /// </summary>
    [Serializable()]
    public class IspOperationInfo
    {
        public int codeOffset;
        public CodeSizeEnum codeSize;
        public IspCodeSizeEnum ispCodeSize;
        public IspEndTypeEnum ispEndType;
        public bool bDupUserMode;
        public bool bIspSignatureProc;

        public int offset;
        public int size;
        public string fileName;

        public bool bSetStatusRegInit;
        public bool bSetStatusRegFinal;
        public byte bStatusRegInit;
        public byte bStatusRegFinal;

        public EraseUnit eraseUnitSize;

        /// <summary>
        /// clone這個類別
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field value; reference-type fields such as fileName
            // point to the same object in the copy.
            return this.MemberwiseClone();
        }
        public IspActionEnum ispAction = IspActionEnum.Program;         // Program
        public IspInterfaceEnum ispInterface = IspInterfaceEnum.Lpc;  // LPC
        public IspTypeEnum ispType = IspTypeEnum.Isp;            // Isp
       
       
    }
}
