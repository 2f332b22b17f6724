/*
 * Loads LED unit data from the XML file named by the first argument, or XMLData.xml when none is
 * given. It prints each unit's address settings and product rows, and writes the data to the
 * second argument when one is given. Any exception prints its message and returns 1.
 */
using System;
using System.IO;
using Obtatra.LibComm;

// Usage: example [file to read] [name to write]
try
{
    XmlHelper helper = new XmlHelper();
    helper.LoadXml();
    XmlData.LedData data = helper.LoadXml(args.Length > 0 ? args[0] : "XMLData.xml");
    foreach (XmlData.LedDataLedInfo info in data.LedInfo)
    {
        Console.WriteLine($"LedNo={info.LedNo} Ip={info.Ip} SubnetMask={info.SubnetMask} Gateway={info.Gateway}");
        foreach (XmlData.LedDataLedInfoProductData product in info.Product)
        {
            Console.WriteLine($"  品番={product.品番} 数量={product.数量} 纳期={product.纳期}");
        }
    }
    // A relative output name resolves against the current folder, and an existing file of that
    // name is replaced.
    if (args.Length > 1)
    {
        helper.WrithXml(data, args[1]);
        Console.WriteLine("Written: " + Path.GetFullPath(args[1]));
    }
    return 0;
}
catch (Exception ex)
{
    Console.WriteLine("Error: " + ex.Message);
    return 1;
}
