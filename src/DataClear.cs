/*
 * Empties and disposes a DataTable and its owning DataSet, if any, then forces garbage collection.
 */
using System;
using System.Data;

namespace SYS.Cmn
{
   public class DataClear
    {
       //清除DataTable和DataSet
       public static void clearDTDS(DataTable DT)
       {
           if (DT == null) return;
           // Read the owning DataSet before disposing the table, so it can be emptied afterwards.
           DataSet DS1 = DT.DataSet;
           DT.Clear();
           DT.Dispose();
           DT =null;
           if (DS1 == null) return;
           DS1.Clear();
           DS1.Dispose();
           DS1 = null;
           GC.Collect();//垃圾回收 
       }
    }
}
