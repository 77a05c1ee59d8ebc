/*
 * xUnit tests that store one invoice per case and check the pair prcvalidadatos returns: an error
 * flag, and the message of the failing rule or "" when none fails. The main theory gets each case
 * as an expected message plus a change applied to a fresh, well-formed invoice. Three facts cover
 * the plain run, executeUdp, which returns the flag and hands back the message, and executeSubmit,
 * whose work is seen through the debug file. Helpers at the bottom build the common variants: an
 * e-Ticket, an anonymous receiver, minimum-rate VAT, basic-rate net and free lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GeneXus.Programs;
using Xunit;

namespace Efactura.Tests {
   public class PrcValidaDatosTests
   {
      [Fact]
      public void ExecuteFindsNoFaultInAWellFormedEFactura( )
      {
         // The untouched invoice passes every rule, so the flag is false and the message empty.
         Assert.Equal((false, ""), new Invoice().Validate());
      }

      [Fact]
      public void ExecuteUdpReturnsTheFlagAndTheMessage( )
      {
         Invoice invoice = new Invoice();
         // For 211003420017, the first 11 digits weighted 4,3,2,9,8,7,6,5,4,3,2 sum to 70. Since
         // 70 mod 11 = 4 and 11 - 4 = 7, only 7 is a valid last digit, so 8 fails the emitter's
         // RUC check.
         invoice.Header["FEEMIRUCEmisor"] = 211003420018L;
         // Store is called by hand because this test calls prcvalidadatos directly instead of
         // through Validate.
         invoice.Store();
         // executeUdp returns the error flag and gives the message through its out parameter.
         bool error = new prcvalidadatos().executeUdp(invoice.EmpresaId, invoice.FechaAlta, invoice.FECabId, out String description);
         Assert.True(error);
         Assert.Equal("A-40-FEEMIRUCEmisor - RUC no valido", description);
      }

      [Fact]
      public void ExecuteSubmitReturnsAtOnceAndTheQueuedRunWritesTheDebugFile( )
      {
         Invoice invoice = new Invoice();
         // Next(1, 100000000) / 100 ranges from 0.01 to 999999.99, so the non-taxed amount lies
         // between 1000000.01 and 1999999.99. Its TOTAL line is therefore unlikely to match lines
         // that earlier runs left in the same log.
         invoice.Header["FETOTMntNoGrv"] = 1000000m + Random.Shared.Next(1, 100000000) / 100m;
         // Balance adds the new amount into the total and the amount to pay, for example 1000 +
         // 220 + 1000000.50 = 1001220.50, so the invoice stays valid.
         invoice.Balance().Store();
         // Builds the expected log line: two decimals, right-aligned in 18 characters, so
         // 1001220.50 is preceded by eight spaces.
         String total = ((decimal)invoice.Header["FETOTMntTotal"]).ToString("F2").PadLeft(18);
         // Only the flag returned right away is checked here. The validation's work is observed
         // solely through the debug file.
         new prcvalidadatos().executeSubmit(invoice.EmpresaId, invoice.FechaAlta, invoice.FECabId, out String description, out bool error);
         Assert.False(error);
         Stopwatch wait = Stopwatch.StartNew();
         // The match is on a whole line, so a longer number that merely contains the total does
         // not count.
         while ( ! ( File.Exists("prcValidaDatos.log") && Array.IndexOf(ReadShared("prcValidaDatos.log"), total) >= 0 ) )
         {
            // Fails the test once 30 seconds pass without that line appearing. The loop checks
            // every 100 ms.
            Assert.True(wait.Elapsed < TimeSpan.FromSeconds(30), "the queued validation wrote no TOTAL lines");
            Thread.Sleep(100);
         }
      }

      /// <summary>
      /// FileShare.ReadWrite lets the read open the file while a writer may still have it open for
      /// appending.
      /// </summary>
      private static String[] ReadShared( String path )
      {
         using StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
         // Each appended line ends with a newline, so the split also yields an empty last element,
         // which matches no total.
         return reader.ReadToEnd().Split(Environment.NewLine);
      }

      /// <summary>
      /// A "" message marks a change that must still pass. RUC 211003420130 weighs to 77, and 77
      /// mod 11 = 0 gives 11, which maps to check digit 0, so the RUC is valid. A PeriodoHasta one
      /// day before PeriodoDesde breaks the period order.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> HeaderCodes => new TheoryData<String, Action<Invoice>> {
         { "FEIDDocTipoCFE - Dato Inválido", i => i.Header["FEIDDocTipoCFE"] = 104 },
         { "", i => i.Header["FEIDDocTipoCFE"] = 224 },
         { "", i => i.Header["FEEMIRUCEmisor"] = 211003420130L },
         { "FEIDDocTipoTraslado - Dato Inválido", i => i.Header["FEIDDocTipoTraslado"] = 3 },
         { "FEIDDocPeriodoDesde,FEIDDocPeriodoHasta - Dato Inválido PeriodoHasta < PeriodoDesde", i => {
            i.Header["FEIDDocPeriodoDesde"] = new DateTime(2026, 11, 10);
            i.Header["FEIDDocPeriodoHasta"] = new DateTime(2026, 11, 9); } },
         { "A-10 FEIDDocMntBruto - Dato Inválido ", i => i.Header["FEIDDocMntBruto"] = 2 },
         { "A-11 FEIDDocFmaPago  - Dato Inválido", i => i.Header["FEIDDocFmaPago"] = 3 },
         { "A-14 FEIDDocModVenta  - Dato Inválido ", i => i.Header["FEIDDocModVenta"] = 92 },
         { "", i => i.Header["FEIDDocModVenta"] = 99 },
         { "A-15 FEIDDocViaTransp  - Dato Inválido ", i => i.Header["FEIDDocViaTransp"] = 4 },
         // Two faults: the later check's message is the one returned.
         { "A-15 FEIDDocViaTransp  - Dato Inválido ", i => { i.Header["FEIDDocViaTransp"] = 5; i.Header["FEIDDocFmaPago"] = 3; } },
      };

      /// <summary>
      /// ETicket switches to type 101. The cases that remove fields show that document type,
      /// country and document must come together on it, while an e-Factura must name country UY.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> Receiver => new TheoryData<String, Action<Invoice>> {
         { "A-60-FERECTipoDocRecep - Si existe tipo Doc. Receptor debe existir Código de país y Docúmento receptor ", i => {
            ETicket(i); i.Header["FERECTipoDocRecep"] = 4; i.Header.Remove("FERECCodPaisRecep"); i.Header.Remove("FERECDocRecep"); } },
         { "A-61-FERECCodPaisRecep - Si existe cod pais receptor debe existir tipo doc. recep. y Docúmento receptor ", i => {
            ETicket(i); i.Header.Remove("FERECTipoDocRecep"); i.Header.Remove("FERECDocRecep"); } },
         { "A-62-FERECDocRecep - Si existe Doc. Receptor debe existir Código de país y tipo doc. receptor ", i => {
            // A document type of 0 is treated like no type, so the complaint is about the document
            // lacking country and type.
            ETicket(i); i.Header["FERECTipoDocRecep"] = 0; i.Header.Remove("FERECCodPaisRecep"); } },
         { "A-61-FERECCodPaisRecep - El país ingresado debe ser UY", i => i.Header["FERECCodPaisRecep"] = "AR" },
         { "A-61-FERECCodPaisRecep - El país ingresado debe ser AR, BR, CL, PY", i => {
            // Type 6 keeps the default country UY, which this e-Ticket rule rejects. With PY, in
            // the next case, the same receiver passes.
            ETicket(i); i.Header["FERECTipoDocRecep"] = 6; i.Header["FERECDocRecep"] = "20123456"; } },
         { "", i => {
            ETicket(i); i.Header["FERECTipoDocRecep"] = 6; i.Header["FERECCodPaisRecep"] = "PY"; i.Header["FERECDocRecep"] = "20123456"; } },
         { "Debe ingresar el RUT", i => { i.Header["FERECTipoDocRecep"] = 4; i.Header["FERECDocRecep"] = "ABC123"; } },
         { "A-62-FERECDocRecep - RUC no valido", i => i.Header["FERECDocRecep"] = "211003420018" },
         { "A-62-FERECDocRecep - C.I Emisor. Dígito verificador no valido", i => {
            // The digits of 1.234.567-3 give the number 1234567, weighted 2,9,8,7,6,3,4 to 148.
            // Since 148 mod 10 = 8, the check digit is 10 - 8 = 2, so 3 fails. For 123.456-1 the
            // padded 0123456 sums to 109, giving 1, which passes.
            ETicket(i); i.Header["FERECTipoDocRecep"] = 3; i.Header["FERECDocRecep"] = "1.234.567-3"; } },
         { "", i => { ETicket(i); i.Header["FERECTipoDocRecep"] = 3; i.Header["FERECDocRecep"] = "123.456-1"; } },
         { "A-62-FERECDocRecep - C.I Emisor. Dígito verificador no valido", i => {
            // Nine digits exceed the eight a cédula may have, so it fails before any weighted sum.
            ETicket(i); i.Header["FERECTipoDocRecep"] = 3; i.Header["FERECDocRecep"] = "12.345.678-2"; } },
      };

      /// <summary>
      /// XYZ is not a stored currency. USD is, and then an exchange rate is required.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> Currency => new TheoryData<String, Action<Invoice>> {
         { "A-110-FETOTTpoMoneda - Moneda inválida.", i => { i.Header["FETOTTpoMoneda"] = "XYZ"; i.Header["FETOTTpoCambio"] = 40m; } },
         { "", i => { i.Header["FETOTTpoMoneda"] = "USD"; i.Header["FETOTTpoCambio"] = 40m; } },
         { "A-111 FETOTTpoCambio - Debe ingresar Tipo Cambio si Tipo Moneda  <> UYU", i => i.Header["FETOTTpoMoneda"] = "USD" },
      };

      /// <summary>
      /// Several amount checks accept a gap of 0.05 and reject 0.06. For minimum VAT, 10% of 100 is
      /// 10, so 10.05 passes and 10.06 fails. For the total, 1220.05 passes and 1220.06 fails. With
      /// FETOTMontoNF at -2000, an amount to pay of 0 passes and 5 does not. For the basic net, a
      /// surcharge of 100 makes it 1100, a discount of 50 makes it 950, and a discount of 5000
      /// leaves it 0. With FEIDDocMntBruto = 1 the net is 1000 / 1.22, about 819.67.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> Amounts => new TheoryData<String, Action<Invoice>> {
         { "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129", i => i.Header["FETOTMntPagar"] = 1219.99m },
         { "", i => { i.Header["FETOTMontoNF"] = -2000m; i.Header["FETOTMntPagar"] = 0m; } },
         { "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129 o C130=0", i => { i.Header["FETOTMontoNF"] = -2000m; i.Header["FETOTMntPagar"] = 5m; } },
         { "", i => MinimumVat(i, 10.05m) },
         { "A-121 error no cumple Total iva Tasa minima = Tasa Mínima * Monto Neto Iva tasa minima", i => MinimumVat(i, 10.06m) },
         { "", i => { i.Header["FETOTMntIVATasaBasica"] = 219.95m; i.Balance(); } },
         { "A-122 no se cumple FETotMntIVATasaBasica = FETotMntNetoIVATasaBasica*FETotIvaTasaBasica/100", i => {
            // 220.06 is 0.06 above 22% of 1000, beyond the 0.05 that 219.95 stays within.
            i.Header["FETOTMntIVATasaBasica"] = 220.06m; i.Balance(); } },
         { "", i => { i.Add("FECabDRG", "DRGNroLinDR", 1, "DRGTpoMovDR", "R", "DRGTpoDR", 1, "DRGIndFactDR", 3, "DRGValorDR", 100m); BasicNet(i, 1100m); } },
         { "", i => { i.Add("FECabDRG", "DRGNroLinDR", 1, "DRGTpoMovDR", "D", "DRGTpoDR", 1, "DRGIndFactDR", 3, "DRGValorDR", 5000m); BasicNet(i, 0m); } },
         { "", i => { i.Add("FECabDRG", "DRGNroLinDR", 1, "DRGTpoMovDR", "D", "DRGTpoDR", 1, "DRGIndFactDR", 3, "DRGValorDR", 50m); BasicNet(i, 950m); } },
         { NetMessage, i => BasicNet(i, 1100m) },
         { "", i => { i.Header["FEIDDocMntBruto"] = 1; BasicNet(i, 819.67m); } },
         { "A-124 Calculo invalido : (Monto Total) FETotMntTotal=sum(C112:C118)+ sum(C121:C123)", i => {
            // Total and amount to pay move together, so only the total rule is broken: the total
            // is 0.06 above 1000 + 220.
            i.Header["FETOTMntTotal"] = 1220.06m; i.Header["FETOTMntPagar"] = 1220.06m; } },
         { "", i => { i.Header["FETOTMntTotal"] = 1220.05m; i.Header["FETOTMntPagar"] = 1220.05m; } },
      };

      /// <summary>
      /// For R1, a total of 50 against detail lines summing to 40 fails. In the second case, 30 +
      /// 20 across both lines matches 50, and R2's 7, which has no total row, still passes.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> Retentions => new TheoryData<String, Action<Invoice>> {
         { "A-128 No coincide total TOTValRetPerc=Sum(DetValRetPerc)", i => {
            i.Add("FECabTOTRetPerc", "TOTRetencPercepsId", 1, "TOTCodRet", "R1", "TOTValRetPerc", 50m);
            i.Add("FECabDetRetPerc", "DETNroLinDet", 1, "DETRetPercId", 1, "DETCodRet", "R1", "DETValRetPerc", 40m); } },
         { "", i => {
            i.Add("FECabTOTRetPerc", "TOTRetencPercepsId", 1, "TOTCodRet", "R1", "TOTValRetPerc", 50m);
            i.Add("FECabDetRetPerc", "DETNroLinDet", 1, "DETRetPercId", 1, "DETCodRet", "R1", "DETValRetPerc", 30m);
            i.Add("FECabDetRetPerc", "DETNroLinDet", 2, "DETRetPercId", 1, "DETCodRet", "R1", "DETValRetPerc", 20m);
            i.Add("FECabDetRetPerc", "DETNroLinDet", 2, "DETRetPercId", 2, "DETCodRet", "R2", "DETValRetPerc", 7m); } },
      };

      /// <summary>
      /// No detail line fails. 201 lines fail on an e-Factura, while an e-Ticket passes with 700
      /// and fails with 701.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> LineCount => new TheoryData<String, Action<Invoice>> {
         { "no se cumple: Cantidad de lineas de detalle mayor a 0", i => i.Rows.Clear() },
         { "no se cumple: Cantidad de lineas de detalle menor a 200", i => FreeLines(i, 201) },
         { "", i => { ETicket(i); FreeLines(i, 700); } },
         { "no se cumple: Cantidad de lineas de detalle menor a 700", i => { ETicket(i); FreeLines(i, 701); } },
      };

      public static TheoryData<String, Action<Invoice>> DetailLines => new TheoryData<String, Action<Invoice>> {
         { "Indicador de Facturación no corresponde a un valor valido", i => i.Line(2)["DETIndFact"] = 13 },
         { "Indicador Agente/Responsable tiene que ser R", i => i.Line(2)["DETIndAgenteResp"] = "r" },
         { "", i => i.Line(2)["DETIndAgenteResp"] = "R" },
         { "Detalle distribución subdescuento tipo no corresponde a un valor valido", i => i.Add("FECabDetDesc", "DETNroLinDet", 2, "DETDescId", 1, "DETDescTipo", 3) },
         { "Detalle distribución subrecargo tipo no corresponde a un valor valido", i => i.Add("FECabDetRecargo", "DETNroLinDet", 2, "DetRecargoId", 1, "DETRecargoTipo", 3) },
         { "c-16, Recargo en % , si existe C16 debe existir C17", i => i.Line(2)["DETRecargoMnt"] = 0m },
         { "", i => { i.Line(1)["DETDescuentoMonto"] = 10m; i.Line(1)["DETRecargoPct"] = 2m; i.Line(1)["DETRecargoMnt"] = 10m; } },
         { "Monto item debe ser 0 cuando el indicador de facturación es 5", i => i.Line(2)["DETIndFact"] = 5 },
         { "no se cumple : DetalleMontoItem = (DetCantidad*DetPrecioUnitario) - DetDescuentoMonto + DetRecargoMnt ,C24=(C9*C11)–C13+C17", i => {
            // 500.06 is 0.06 above 2 x 250. BasicNet moves the header net to match, so only the
            // line rule can fail. The next case, 0.05 above, passes.
            i.Line(1)["DETMontoItem"] = 500.06m; BasicNet(i, 1000.06m); } },
         { "", i => { i.Line(1)["DETMontoItem"] = 500.05m; BasicNet(i, 1000.05m); } },
      };

      /// <summary>
      /// Movement types D and R pass in other cases, while X fails. DR type 3 and indicator 13 fail
      /// as well.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> GlobalDiscountsAndSurcharges => new TheoryData<String, Action<Invoice>> {
         { "Descuentos o Recargos - Tipo movimiento no corresponde a un valor valido", i => i.Add("FECabDRG", "DRGNroLinDR", 1, "DRGTpoMovDR", "X", "DRGTpoDR", 1, "DRGIndFactDR", 3, "DRGValorDR", 0m) },
         { "Descuentos o Recargos - Tipo de descuento o recargo no corresponde a un valor valido", i => i.Add("FECabDRG", "DRGNroLinDR", 1, "DRGTpoMovDR", "R", "DRGTpoDR", 3, "DRGIndFactDR", 3, "DRGValorDR", 0m) },
         { "Descuentos o Recargos - Indicador de facturación no corresponde a un valor valido", i => i.Add("FECabDRG", "DRGNroLinDR", 1, "DRGTpoMovDR", "R", "DRGTpoDR", 2, "DRGIndFactDR", 13, "DRGValorDR", 100m) },
      };

      /// <summary>
      /// A referenced type of 104 fails and 224 passes, as in the header codes. Indicator 1 needs a
      /// reason that is not blank, so a single space fails. Type 112 with no reference fails until
      /// a reference line is added.
      /// </summary>
      public static TheoryData<String, Action<Invoice>> References => new TheoryData<String, Action<Invoice>> {
         { "F3 - RefTpoDocRef Tipo CFE de referencia no se corresponde con valores de la tabla", i => i.Add("FECabRef", "REFNroLinRef", 1, "REFTpoDocRef", 104, "REFNroCFERef", 5) },
         { "", i => i.Add("FECabRef", "REFNroLinRef", 1, "REFTpoDocRef", 224, "REFNroCFERef", 5) },
         { "F-2 Se debe completar Tipo, Serie ,N° y/o fecha de referencia cuando Indicador de referencia es Nulo o Tipo Doc 112,113, 122,123,212,213,222,223", i => i.Add("FECabRef", "REFNroLinRef", 1, "REFTpoDocRef", 111) },
         { "F-2 Se debe completar el motivo de referencia cuando Indicador de referencia es 1", i => i.Add("FECabRef", "REFNroLinRef", 1, "REFIndGlobal", 1, "REFRazonRef", " ") },
         { "", i => i.Add("FECabRef", "REFNroLinRef", 1, "REFIndGlobal", 1, "REFRazonRef", "Descuento por volumen") },
         { "F- Se debe completar el motivo de referencia o docúmentos relacionados", i => i.Header["FEIDDocTipoCFE"] = 112 },
         { "", i => { i.Header["FEIDDocTipoCFE"] = 112; i.Add("FECabRef", "REFNroLinRef", 1, "REFTpoDocRef", 111, "REFNroCFERef", 5); } },
      };

      // The e-Ticket threshold: TOPEUI (5000) UI at 6.50 pesos from 2026-12-01, so 32500 pesos.
      public static TheoryData<String, Action<Invoice>> ETicketThreshold => new TheoryData<String, Action<Invoice>> {
         { UIMessage, i => { Anonymous(i); i.Header["FETOTMntNoGrv"] = 31500.01m; i.Balance(); } },
         { "", i => { Anonymous(i); i.Header["FETOTMntNoGrv"] = 31500m; i.Balance(); } },
         { UIMessage, i => { Anonymous(i); i.Header["FETOTTpoMoneda"] = "USD"; i.Header["FETOTTpoCambio"] = 32.51m; } },
         { "", i => { Anonymous(i); i.Header["FEIDDocFchEmis"] = new DateTime(2024, 12, 31); i.Header["FETOTMntNoGrv"] = 90000m; i.Balance(); } },
         { "", i => { ETicket(i); i.Header["FETOTMntNoGrv"] = 90000m; i.Balance(); i.Header["FERECTipoDocRecep"] = 3; i.Header["FERECDocRecep"] = "1.234.567-2"; } },
         { UIMessage, i => { ETicket(i); i.Header["FETOTMntNoGrv"] = 90000m; i.Balance(); i.Header["FERECTipoDocRecep"] = 7; i.Header["FERECDocRecep"] = "X"; } },
         { UIMessage, i => { ETicket(i); i.Header["FETOTMntNoGrv"] = 90000m; i.Balance(); i.Header["FERECTipoDocRecep"] = 1; } },
      };

      /// <summary>
      /// xUnit runs this once per entry of each listed set, each time on a new invoice with its own
      /// key.
      /// </summary>
      [Theory]
      [MemberData(nameof(HeaderCodes))]
      [MemberData(nameof(Receiver))]
      [MemberData(nameof(Currency))]
      [MemberData(nameof(Amounts))]
      [MemberData(nameof(Retentions))]
      [MemberData(nameof(LineCount))]
      [MemberData(nameof(DetailLines))]
      [MemberData(nameof(GlobalDiscountsAndSurcharges))]
      [MemberData(nameof(References))]
      [MemberData(nameof(ETicketThreshold))]
      public void EachRuleGivesItsVerdict( String expected, Action<Invoice> change )
      {
         Invoice invoice = new Invoice();
         change(invoice);
         // The expected flag is derived from the message: any non-empty message means an error.
         // The message must match exactly, trailing and doubled blanks included.
         Assert.Equal((expected != "", expected), invoice.Validate());
      }

      /// <summary>
      /// Compared exactly as the validation produces it, question marks and double blank included.
      /// </summary>
      private const String NetMessage = "FETOTMntNetoIVATasaBasica = ? DETMontoItem con DETIndFact = 3 - ? DRGValorDR con DRGTpoMovDR = 'D' y DRGIndFactDR = 3 +  - ? DRGValorDR con DRGTpoMovDR = 'R' y DRGIndFactDR = 3 (dividir entre 1+tasa basica si FEIDDocMntBruto = 1)";
      /// <summary>
      /// Expected when the total is above the threshold and the receiver is missing or of an
      /// unlisted type. Types 1 and 7 fail, while type 3 with a valid cédula passes even at 90000.
      /// </summary>
      private const String UIMessage = "A-60-FERECTipoDocRecep - Dato inválido. Debe identificarse con 2:RUC, 3:CI, 4:Otro, 5:Pasaporte, 6:DNI";

      /// <summary>
      /// Type 101 makes the invoice an e-Ticket. Every other field stays as in the e-Factura.
      /// </summary>
      private static void ETicket( Invoice i ) => i.Header["FEIDDocTipoCFE"] = 101;

      /// <summary>
      /// An e-Ticket with no receiver fields at all.
      /// </summary>
      private static void Anonymous( Invoice i )
      {
         ETicket(i);
         i.Header.Remove("FERECTipoDocRecep");
         i.Header.Remove("FERECCodPaisRecep");
         i.Header.Remove("FERECDocRecep");
      }

      /// <summary>
      /// At rate 10, the VAT on 100 is 10. Callers vary only the stored VAT to probe the tolerance,
      /// and Balance adds it into the total.
      /// </summary>
      private static void MinimumVat( Invoice i, decimal vat )
      {
         i.Header["FETOTMntNetoIvaTasaMin"] = 100m;
         i.Header["FETOTIVATasaMin"] = 10m;
         i.Header["FETOTMntIVATasaMin"] = vat;
         i.Balance();
      }

      // The header's basic-rate net, its VAT at 22 and the totals.
      private static void BasicNet( Invoice i, decimal net )
      {
         i.Header["FETOTMntNetoIVATasaBasica"] = net;
         // Rounds 22% to cents, half away from zero. For example, 819.67 x 0.22 = 180.3274 gives
         // 180.33.
         i.Header["FETOTMntIVATasaBasica"] = Math.Round(net * 0.22m, 2, MidpointRounding.AwayFromZero);
         i.Balance();
      }

      // Lines up to the count, with billing indicator 5 and no amount.
      private static void FreeLines( Invoice i, int count )
      {
         // Numbering continues after every row already in Rows, by default the two detail lines.
         // So FreeLines(i, 201) adds 199 lines.
         for ( int n = i.Rows.Count + 1 ; n <= count ; n++ )
         {
            // Indicator 5 requires an amount of 0, so the added lines leave every total unchanged.
            i.Add("FECabDet", "DETNroLinDet", n, "DETIndFact", 5, "DETMontoItem", 0m);
         }
      }
   }
}
