// Validates one stored invoice: dotnet run --project example -- EMPRESAID YYYY-MM-DD FECABID
using System;
using System.Globalization;
using GeneXus.Programs;

// Any wrong argument count, non-numeric id, or date not in yyyy-MM-dd form leads to the usage
// message. The date is parsed culture-independently.
if ( args.Length != 3
     || ! long.TryParse(args[0], out long empresaId)
     || ! DateTime.TryParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime fechaAlta)
     || ! long.TryParse(args[2], out long fecabId) )
{
   Console.Error.WriteLine("usage: example EMPRESAID YYYY-MM-DD FECABID");
   // Exit code 2 marks bad arguments. A finished validation exits 0 even when it reports an error.
   return 2;
}
new prcvalidadatos().execute(empresaId, fechaAlta, fecabId, out string description, out bool error);
Console.WriteLine($"error={error} description={description}");
return 0;
