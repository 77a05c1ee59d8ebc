/*
 * Validates one stored electronic invoice, found by company id, creation date and header id, and
 * reports the result through an error flag and one message. executePrivate reads four rounding
 * tolerances, reads the header row through cursor 0, and checks its codes, receiver
 * identification, currency, tax and total arithmetic, retentions and detail-line count. For each
 * detail line it then checks the line's discounts and surcharges, the document-level
 * discount/surcharge rows and the reference rows, using cursors 1 to 11 from
 * prcvalidadatos__default. Each failed check sets the flag and overwrites the message, so the
 * caller sees only the last failure in check order. initialize must run before executePrivate
 * because it allocates the buffers and data store provider that the cursors fill.
 */
using System;
using GeneXus.Utils;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
   /// <summary>
   /// A procedure object whose fields carry the inputs, outputs and the current row of every cursor
   /// between the entry points and executePrivate. IsMain records whether the instance built its
   /// own context, which later decides whether cleanup closes the connections.
   /// </summary>
   public class prcvalidadatos : GeneXus.Procedure.GXProcedure
   {
      /// <summary>
      /// Standalone construction: builds a fresh context, loads its data stores and marks the
      /// instance as main, so cleanup will close the connections this context opens.
      /// </summary>
      public prcvalidadatos( )
      {
         context = new GeneXus.Application.GxContext();
         // Data stores must be loaded into the new context before GetDataStore on the next line
         // can find "Default".
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Construction for a callee: reuses the caller's context, so its connections belong to the
      /// caller, and IsMain stays false so that cleanup leaves them open.
      /// </summary>
      public prcvalidadatos( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Holds no resources of its own; connections are handled in cleanup.
      /// </summary>
      public void release( )
      {
      }

      /// <summary>
      /// Copies the key into fields, clears both outputs, then runs initialize and executePrivate
      /// before copying the results out. A false flag with an empty message means either that all
      /// checks passed or that no header row matched the key.
      /// </summary>
      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out string aP3_errDescription ,
                           out bool aP4_error )
      {
         this.AV15EmpresaId = aP0_EmpresaId;
         this.AV16FEFechaAlta = aP1_FEFechaAlta;
         this.AV8FECabId = aP2_FECabId;
         this.AV17errDescription = "" ;
         this.AV10error = false ;
         initialize();
         executePrivate();
         aP3_errDescription=this.AV17errDescription;
         aP4_error=this.AV10error;
      }

      /// <summary>
      /// Same sequence as execute, but returns the error flag and gives only the message as an out
      /// parameter.
      /// </summary>
      public bool executeUdp( long aP0_EmpresaId ,
                              DateTime aP1_FEFechaAlta ,
                              long aP2_FECabId ,
                              out string aP3_errDescription )
      {
         this.AV15EmpresaId = aP0_EmpresaId;
         this.AV16FEFechaAlta = aP1_FEFechaAlta;
         this.AV8FECabId = aP2_FECabId;
         this.AV17errDescription = "" ;
         this.AV10error = false ;
         initialize();
         executePrivate();
         aP3_errDescription=this.AV17errDescription;
         return AV10error ;
      }

      /// <summary>
      /// Runs the validation on a new standalone instance on a thread-pool thread and returns
      /// without waiting for that run to finish.
      /// </summary>
      public void executeSubmit( long aP0_EmpresaId ,
                                 DateTime aP1_FEFechaAlta ,
                                 long aP2_FECabId ,
                                 out string aP3_errDescription ,
                                 out bool aP4_error )
      {
         prcvalidadatos objprcvalidadatos;
         objprcvalidadatos = new prcvalidadatos();
         objprcvalidadatos.AV15EmpresaId = aP0_EmpresaId;
         objprcvalidadatos.AV16FEFechaAlta = aP1_FEFechaAlta;
         objprcvalidadatos.AV8FECabId = aP2_FECabId;
         objprcvalidadatos.AV17errDescription = "" ;
         objprcvalidadatos.AV10error = false ;
         // The new instance is configured from this instance's context before initialize allocates
         // its cursors.
         objprcvalidadatos.context.SetSubmitInitialConfig(context);
         objprcvalidadatos.initialize();
         // The queued callback receives the new instance as its state object and runs
         // executePrivate on it, not on this instance.
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(executePrivateCatch), objprcvalidadatos);
         aP3_errDescription=this.AV17errDescription;
         aP4_error=this.AV10error;
      }

      /// <summary>
      /// Thread-pool entry point: casts the state object back to the instance queued by
      /// executeSubmit and runs its validation.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((prcvalidadatos)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is written to the event log under "Design" before it is rethrown, so
            // the failure is recorded whatever happens to the rethrown exception.
            GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Runs every check in a fixed order against the header row and its child rows and leaves the
      /// result in AV10error and AV17errDescription. Checks do not stop at the first failure, so
      /// later failures overwrite the message of earlier ones.
      /// </summary>
      private void executePrivate( )
      {
         // Starts clean because the checks below only ever set the flag to true, except for the
         // currency call further down, which writes it directly.
         AV10error = false;
         // Each tolerance is read as text from a named parameter and parsed with "." as the
         // decimal point, so a stored "0.05" becomes 0.05. These values set the half-width of the
         // accepted bands in the tax, total and line-amount comparisons.
         new prcgetparm(context ).execute( "REDONDEOTOTMNTIVATASAMIN", out  GXt_char1) ;
         AV24redFETotMntIvaTasaMin = NumberUtil.Val( GXt_char1, ".");
         new prcgetparm(context ).execute( "REDONDEOTOTMNTIVATASABASICA", out  GXt_char1) ;
         AV25redFETotMntIvaTasaBasica = NumberUtil.Val( GXt_char1, ".");
         new prcgetparm(context ).execute( "REDONDEOTOTMNTTOTAL", out  GXt_char1) ;
         AV31redFETOTMntTotal = NumberUtil.Val( GXt_char1, ".");
         new prcgetparm(context ).execute( "REDONDEODETMNTITEM", out  GXt_char1) ;
         AV32redDetMntoItem = NumberUtil.Val( GXt_char1, ".");
         /* Using cursor P001A2 */
         pr_default.execute(0, new Object[] {AV15EmpresaId, AV16FEFechaAlta, AV8FECabId});
         // The loop runs at most once because its body ends with break. With no matching header
         // row, the body never runs, no check is made, and the outputs stay false and empty.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // The cursor writes each column into element 0 of its buffer; these lines move the
            // current row into plain fields, and each value's null flag goes into the matching n
            // field.
            A4FEIDDocTipoCFE = P001A2_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P001A2_n4FEIDDocTipoCFE[0];
            A3FECabId = P001A2_A3FECabId[0];
            A2FEFechaAlta = P001A2_A2FEFechaAlta[0];
            A1EmpresaId = P001A2_A1EmpresaId[0];
            A8FEIDDocTipoTraslado = P001A2_A8FEIDDocTipoTraslado[0];
            n8FEIDDocTipoTraslado = P001A2_n8FEIDDocTipoTraslado[0];
            A9FEIDDocPeriodoDesde = P001A2_A9FEIDDocPeriodoDesde[0];
            n9FEIDDocPeriodoDesde = P001A2_n9FEIDDocPeriodoDesde[0];
            A10FEIDDocPeriodoHasta = P001A2_A10FEIDDocPeriodoHasta[0];
            n10FEIDDocPeriodoHasta = P001A2_n10FEIDDocPeriodoHasta[0];
            A11FEIDDocMntBruto = P001A2_A11FEIDDocMntBruto[0];
            n11FEIDDocMntBruto = P001A2_n11FEIDDocMntBruto[0];
            A12FEIDDocFmaPago = P001A2_A12FEIDDocFmaPago[0];
            n12FEIDDocFmaPago = P001A2_n12FEIDDocFmaPago[0];
            A312FEIDDocModVenta = P001A2_A312FEIDDocModVenta[0];
            n312FEIDDocModVenta = P001A2_n312FEIDDocModVenta[0];
            A313FEIDDocViaTransp = P001A2_A313FEIDDocViaTransp[0];
            n313FEIDDocViaTransp = P001A2_n313FEIDDocViaTransp[0];
            A14FEEMIRUCEmisor = P001A2_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P001A2_n14FEEMIRUCEmisor[0];
            A42FETOTMntNetoIVAOtra = P001A2_A42FETOTMntNetoIVAOtra[0];
            n42FETOTMntNetoIVAOtra = P001A2_n42FETOTMntNetoIVAOtra[0];
            A41FETOTMntNetoIVATasaBasica = P001A2_A41FETOTMntNetoIVATasaBasica[0];
            n41FETOTMntNetoIVATasaBasica = P001A2_n41FETOTMntNetoIVATasaBasica[0];
            A40FETOTMntNetoIvaTasaMin = P001A2_A40FETOTMntNetoIvaTasaMin[0];
            n40FETOTMntNetoIvaTasaMin = P001A2_n40FETOTMntNetoIvaTasaMin[0];
            A39FETOTMntIVaenSusp = P001A2_A39FETOTMntIVaenSusp[0];
            n39FETOTMntIVaenSusp = P001A2_n39FETOTMntIVaenSusp[0];
            A38FETOTMntImpuestoPerc = P001A2_A38FETOTMntImpuestoPerc[0];
            n38FETOTMntImpuestoPerc = P001A2_n38FETOTMntImpuestoPerc[0];
            A37FETOTMntExpoyAsim = P001A2_A37FETOTMntExpoyAsim[0];
            n37FETOTMntExpoyAsim = P001A2_n37FETOTMntExpoyAsim[0];
            A36FETOTMntNoGrv = P001A2_A36FETOTMntNoGrv[0];
            n36FETOTMntNoGrv = P001A2_n36FETOTMntNoGrv[0];
            A35FETOTTpoCambio = P001A2_A35FETOTTpoCambio[0];
            n35FETOTTpoCambio = P001A2_n35FETOTTpoCambio[0];
            A34FETOTTpoMoneda = P001A2_A34FETOTTpoMoneda[0];
            n34FETOTTpoMoneda = P001A2_n34FETOTTpoMoneda[0];
            A7FEIDDocFchEmis = P001A2_A7FEIDDocFchEmis[0];
            n7FEIDDocFchEmis = P001A2_n7FEIDDocFchEmis[0];
            A25FERECTipoDocRecep = P001A2_A25FERECTipoDocRecep[0];
            n25FERECTipoDocRecep = P001A2_n25FERECTipoDocRecep[0];
            A27FERECDocRecep = P001A2_A27FERECDocRecep[0];
            n27FERECDocRecep = P001A2_n27FERECDocRecep[0];
            A26FERECCodPaisRecep = P001A2_A26FERECCodPaisRecep[0];
            n26FERECCodPaisRecep = P001A2_n26FERECCodPaisRecep[0];
            A54FETOTMontoNF = P001A2_A54FETOTMontoNF[0];
            n54FETOTMontoNF = P001A2_n54FETOTMontoNF[0];
            A49FETOTMntTotRetenido = P001A2_A49FETOTMntTotRetenido[0];
            n49FETOTMntTotRetenido = P001A2_n49FETOTMntTotRetenido[0];
            A48FETOTMntTotal = P001A2_A48FETOTMntTotal[0];
            n48FETOTMntTotal = P001A2_n48FETOTMntTotal[0];
            A55FETOTMntPagar = P001A2_A55FETOTMntPagar[0];
            n55FETOTMntPagar = P001A2_n55FETOTMntPagar[0];
            A43FETOTIVATasaMin = P001A2_A43FETOTIVATasaMin[0];
            n43FETOTIVATasaMin = P001A2_n43FETOTIVATasaMin[0];
            A45FETOTMntIVATasaMin = P001A2_A45FETOTMntIVATasaMin[0];
            n45FETOTMntIVATasaMin = P001A2_n45FETOTMntIVATasaMin[0];
            A44FETOTIVATasaBasica = P001A2_A44FETOTIVATasaBasica[0];
            n44FETOTIVATasaBasica = P001A2_n44FETOTIVATasaBasica[0];
            A46FETOTMntIVATasaBasica = P001A2_A46FETOTMntIVATasaBasica[0];
            n46FETOTMntIVATasaBasica = P001A2_n46FETOTMntIVATasaBasica[0];
            A47FETOTMntIVAOtra = P001A2_A47FETOTMntIVAOtra[0];
            n47FETOTMntIVAOtra = P001A2_n47FETOTMntIVAOtra[0];
            // Kept in its own variable because the no-reference check at the end of each detail
            // line reads the document type from here.
            AV34FEIDDOCTipoCfe = A4FEIDDocTipoCFE;
            // The accepted document type codes are 101–103, 111–113, 121–124, 131–133, 141–143,
            // 181–182, 201–203, 211–213, 221–224 and 281–282. Any other value sets the error.
            if ( ! ( ! ( ( A4FEIDDocTipoCFE != 101 ) && ( A4FEIDDocTipoCFE != 102 ) && ( A4FEIDDocTipoCFE != 103 ) && ( A4FEIDDocTipoCFE != 111 ) && ( A4FEIDDocTipoCFE != 112 ) && ( A4FEIDDocTipoCFE != 113 ) && ( A4FEIDDocTipoCFE != 131 ) && ( A4FEIDDocTipoCFE != 132 ) && ( A4FEIDDocTipoCFE != 133 ) && ( A4FEIDDocTipoCFE != 141 ) && ( A4FEIDDocTipoCFE != 142 ) && ( A4FEIDDocTipoCFE != 143 ) && ( A4FEIDDocTipoCFE != 181 ) && ( A4FEIDDocTipoCFE != 182 ) && ( A4FEIDDocTipoCFE != 121 ) && ( A4FEIDDocTipoCFE != 122 ) && ( A4FEIDDocTipoCFE != 123 ) && ( A4FEIDDocTipoCFE != 124 ) && ( A4FEIDDocTipoCFE != 201 ) && ( A4FEIDDocTipoCFE != 202 ) && ( A4FEIDDocTipoCFE != 203 ) && ( A4FEIDDocTipoCFE != 211 ) && ( A4FEIDDocTipoCFE != 212 ) && ( A4FEIDDocTipoCFE != 213 ) && ( A4FEIDDocTipoCFE != 281 ) && ( A4FEIDDocTipoCFE != 282 ) && ( A4FEIDDocTipoCFE != 221 ) && ( A4FEIDDocTipoCFE != 222 ) && ( A4FEIDDocTipoCFE != 223 ) ) || ( A4FEIDDocTipoCFE == 224 ) ) )
            {
               AV10error = true;
               AV17errDescription = "FEIDDocTipoCFE - Dato Inválido";
            }
            // This and the following null-guarded checks read the null flag straight from the
            // cursor buffer and skip the rule when the column is null, so a missing value is
            // accepted and only a present one must be in range.
            if ( ! ( P001A2_n8FEIDDocTipoTraslado[0] ) )
            {
               // When present, the transfer type must be 1 or 2.
               if ( ! ( ( A8FEIDDocTipoTraslado == 1 ) || ( A8FEIDDocTipoTraslado == 2 ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "FEIDDocTipoTraslado - Dato Inválido";
               }
            }
            // Unlike the neighbouring checks, this one ignores the null flags: the two buffered
            // dates are compared as they stand, and an end date earlier than the start date fails.
            if ( ! ( A10FEIDDocPeriodoHasta >= A9FEIDDocPeriodoDesde ) )
            {
               AV10error = true;
               AV17errDescription = "FEIDDocPeriodoDesde,FEIDDocPeriodoHasta - Dato Inválido PeriodoHasta < PeriodoDesde";
            }
            if ( ! ( P001A2_n11FEIDDocMntBruto[0] ) )
            {
               // When present, the gross-amount indicator may only be 1. The same field later
               // decides whether the rebuilt basic-rate net is divided by one plus the basic rate.
               if ( ! ( A11FEIDDocMntBruto == 1 ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-10 FEIDDocMntBruto - Dato Inválido " ;
               }
            }
            if ( ! ( P001A2_n12FEIDDocFmaPago[0] ) )
            {
               // When present, the payment form must be 1 or 2.
               if ( ! ( ( A12FEIDDocFmaPago == 1 ) || ( A12FEIDDocFmaPago == 2 ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-11 FEIDDocFmaPago  - Dato Inválido" ;
               }
            }
            if ( ! ( P001A2_n312FEIDDocModVenta[0] ) )
            {
               // Accepts 1 to 4, 90, 91 and 99. Tracing the tests: 3 passes through "<= 4" and "<=
               // 91"; 95 fails both "<= 4 or >= 90"… no, it passes that, but then fails "<= 91 or
               // >= 99"; 5 fails "<= 4 or >= 90".
               if ( ! ( ( ( A312FEIDDocModVenta >= 1 ) && ( ( A312FEIDDocModVenta <= 4 ) || ( A312FEIDDocModVenta >= 90 ) ) && ( ( A312FEIDDocModVenta <= 91 ) || ( A312FEIDDocModVenta >= 99 ) ) && ( A312FEIDDocModVenta <= 99 ) ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-14 FEIDDocModVenta  - Dato Inválido " ;
               }
            }
            if ( ! ( P001A2_n313FEIDDocViaTransp[0] ) )
            {
               // Accepts 1 to 3 and 8 to 9: the middle test lets through values up to 3 or from 8,
               // and the last test caps them at 9, so 5 fails and 8 passes.
               if ( ! ( ( ( A313FEIDDocViaTransp >= 1 ) && ( ( A313FEIDDocViaTransp <= 3 ) || ( A313FEIDDocViaTransp >= 8 ) ) && ( A313FEIDDocViaTransp <= 9 ) ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-15 FEIDDocViaTransp  - Dato Inválido " ;
               }
            }
            // The issuer's tax number goes through the check-digit procedure unconditionally; its
            // null flag is not consulted.
            if ( ! ( new efacreceverificardigverruc(context).executeUdp(  A14FEEMIRUCEmisor) ) )
            {
               AV10error = true;
               AV17errDescription = "A-40-FEEMIRUCEmisor - RUC no valido";
            }
            // The converted total and threshold check are done only for document types 101–103
            // and 201–203.
            if ( ! ( ( A4FEIDDocTipoCFE != 101 ) && ( A4FEIDDocTipoCFE != 102 ) && ( A4FEIDDocTipoCFE != 103 ) && ( A4FEIDDocTipoCFE != 201 ) && ( A4FEIDDocTipoCFE != 202 ) && ( A4FEIDDocTipoCFE != 203 ) ) )
            {
               // Adds the seven amount columns that make up the net total. For example, a
               // non-taxed amount of 100 and a basic-rate net of 1000, with the other five at
               // zero, give 1100.
               AV12totalSinTransformar = A36FETOTMntNoGrv+A37FETOTMntExpoyAsim+A38FETOTMntImpuestoPerc+A39FETOTMntIVaenSusp+A40FETOTMntNetoIvaTasaMin+A41FETOTMntNetoIVATasaBasica+A42FETOTMntNetoIVAOtra;
               // Converts that sum using the document's currency code and exchange rate into
               // AV13total, which then goes to the threshold check.
               new prcconvertirtotal(context ).execute(  AV12totalSinTransformar,  A34FETOTTpoMoneda,  A35FETOTTpoCambio, out  AV13total) ;
               // AV14SUPERO comes back true when the converted total, judged at the issue date, is
               // above the threshold the called procedure applies.
               new prcverificaui(context ).execute(  A7FEIDDocFchEmis,  AV13total, out  AV14SUPERO) ;
               // The issuer-side total, converted to the reporting currency, is checked against
               // the threshold by the called procedure. Above it, the receiver document type must
               // be one of 2 to 6.
               if ( ! ( ! ( AV14SUPERO ) || ( A25FERECTipoDocRecep > 1 ) && ( A25FERECTipoDocRecep < 7 ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-60-FERECTipoDocRecep - Dato inválido. Debe identificarse con 2:RUC, 3:CI, 4:Otro, 5:Pasaporte, 6:DNI";
               }
            }
            // When a receiver document type is present and non-zero, the receiver country and
            // document number must both be non-blank and non-null. For example, type 2 with
            // country "UY" and a blank document number fails; type 0 or a null type passes
            // whatever the other two hold.
            if ( ! ( ( ( A25FERECTipoDocRecep == 0 ) || ( P001A2_n25FERECTipoDocRecep[0] ) ) || ( ! String.IsNullOrEmpty(StringUtil.RTrim( A26FERECCodPaisRecep)) && ! String.IsNullOrEmpty(StringUtil.RTrim( A27FERECDocRecep)) && ! (P001A2_n26FERECCodPaisRecep[0]) && ! (P001A2_n27FERECDocRecep[0]) ) ) )
            {
               AV10error = true;
               AV17errDescription = "A-60-FERECTipoDocRecep - Si existe tipo Doc. Receptor debe existir Código de país y Docúmento receptor ";
            }
            // When the receiver country is non-blank and non-null, the receiver type must be
            // non-zero and the document number non-blank, and neither may be null. For example,
            // country "UY" with type 0 fails.
            if ( ! ( ! ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( A26FERECCodPaisRecep)) ) && ! (P001A2_n26FERECCodPaisRecep[0]) ) || ( ( A25FERECTipoDocRecep != 0 ) && ! (P001A2_n25FERECTipoDocRecep[0]) && ! ( String.IsNullOrEmpty(StringUtil.RTrim( A27FERECDocRecep)) ) && ! (P001A2_n27FERECDocRecep[0]) ) ) )
            {
               AV10error = true;
               AV17errDescription = "A-61-FERECCodPaisRecep - Si existe cod pais receptor debe existir tipo doc. recep. y Docúmento receptor ";
            }
            // When the receiver document number is non-blank, the country must be non-blank and
            // the type non-zero. Only the values are tested here, not the null flags.
            if ( ! ( ( ( String.IsNullOrEmpty(StringUtil.RTrim( A27FERECDocRecep)) ) || ( ! String.IsNullOrEmpty(StringUtil.RTrim( A26FERECCodPaisRecep)) && ! ( 0 == A25FERECTipoDocRecep ) ) ) ) )
            {
               AV10error = true;
               AV17errDescription = "A-62-FERECDocRecep - Si existe Doc. Receptor debe existir Código de país y tipo doc. receptor ";
            }
            // Receiver types 2 and 3 require the country to be exactly "UY". Every other type,
            // including 0, goes to the else branch.
            if ( ! ( ( A25FERECTipoDocRecep != 2 ) && ( A25FERECTipoDocRecep != 3 ) ) )
            {
               if ( ! ( StringUtil.StrCmp(A26FERECCodPaisRecep, "UY") == 0 ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-61-FERECCodPaisRecep - El país ingresado debe ser UY";
               }
            }
            else
            {
               // The only other country rule: type 6 fails unless the country is "AR", "BR", "CL"
               // or "PY". For all remaining types the country is not restricted here.
               if ( ! ( ( A25FERECTipoDocRecep != 6 ) || ! ( ( StringUtil.StrCmp(A26FERECCodPaisRecep, "AR") != 0 ) && ( StringUtil.StrCmp(A26FERECCodPaisRecep, "BR") != 0 ) && ( StringUtil.StrCmp(A26FERECCodPaisRecep, "CL") != 0 ) ) || ( StringUtil.StrCmp(A26FERECCodPaisRecep, "PY") == 0 ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-61-FERECCodPaisRecep - El país ingresado debe ser AR, BR, CL, PY";
               }
            }
            // Document types 111 to 113 and 211 to 213 need receiver type 2, whatever their
            // totals.
            if ( ! ( ( A4FEIDDocTipoCFE != 111 ) && ( A4FEIDDocTipoCFE != 112 ) && ( A4FEIDDocTipoCFE != 113 ) && ( A4FEIDDocTipoCFE != 211 ) && ( A4FEIDDocTipoCFE != 212 ) && ( A4FEIDDocTipoCFE != 213 ) ) )
            {
               if ( ! ( A25FERECTipoDocRecep == 2 ) )
               {
                  AV10error = true;
                  AV17errDescription = "Debe ingresar el RUT";
               }
            }
            // A currency that is non-null and not "UYU" needs an exchange rate that is non-null
            // and non-zero. A null currency and "UYU" both skip the rule.
            if ( ! ( ( P001A2_n34FETOTTpoMoneda[0] ) || ( StringUtil.StrCmp(A34FETOTTpoMoneda, "UYU") == 0 ) ) )
            {
               if ( ! ( ( ! (P001A2_n35FETOTTpoCambio[0]) && ! ( 0 == A35FETOTTpoCambio ) ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-111 FETOTTpoCambio - Debe ingresar Tipo Cambio si Tipo Moneda  <> UYU";
               }
            }
            if ( ! ( A25FERECTipoDocRecep != 2 ) )
            {
               // The receiver document number is text, so it is parsed as a number with "." as the
               // decimal point and cast to long before it goes to the same check-digit procedure
               // used for the issuer.
               if ( ! ( new efacreceverificardigverruc(context).executeUdp( (long)(NumberUtil.Val( A27FERECDocRecep, "."))) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-62-FERECDocRecep - RUC no valido";
               }
            }
            if ( ! ( A25FERECTipoDocRecep != 3 ) )
            {
               // For receiver type 3, the text document number is passed as it stands to the
               // identity-card check-digit procedure.
               if ( ! ( new efacreceverificardigverci(context).executeUdp(  A27FERECDocRecep) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-62-FERECDocRecep - C.I Emisor. Dígito verificador no valido";
               }
            }
            // Entered for every document type except 181, 182, 281 and 282. All tax, net and total
            // arithmetic checks below sit inside this block.
            if ( ! ( ! ( ( A4FEIDDocTipoCFE != 181 ) && ( A4FEIDDocTipoCFE != 182 ) && ( A4FEIDDocTipoCFE != 281 ) ) || ( A4FEIDDocTipoCFE == 282 ) ) )
            {
               // The currency and amount-to-pay checks run only while no earlier check has failed,
               // because the call below writes the error flag directly.
               if ( ! ( AV10error ) )
               {
                  // Replaces AV10error with the currency procedure's verdict. Since the flag is
                  // false here, a valid currency leaves it false and an invalid one sets it.
                  new prcmonedavalida(context ).execute(  A34FETOTTpoMoneda, out  AV10error) ;
                  if ( AV10error )
                  {
                     AV17errDescription = "A-110-FETOTTpoMoneda - Moneda inválida.";
                  }
                  // Repeats the condition of the enclosing block, so it is always true at this
                  // point and the amount-to-pay check always runs once inside it.
                  if ( ! ( ! ( ( A4FEIDDocTipoCFE != 181 ) && ( A4FEIDDocTipoCFE != 182 ) && ( A4FEIDDocTipoCFE != 281 ) ) || ( A4FEIDDocTipoCFE == 282 ) ) )
                  {
                     // AV13total is reused here; its converted value from the threshold check is
                     // no longer needed. For example, a total of 1000, retained 50 and a
                     // non-billable amount of -20 give 1030, and the amount to pay must then be
                     // exactly 1030.
                     AV13total = A48FETOTMntTotal+A49FETOTMntTotRetenido+A54FETOTMontoNF;
                     if ( AV13total >= 0 )
                     {
                        if ( ( A55FETOTMntPagar != AV13total ) )
                        {
                           AV10error = true;
                           AV17errDescription = "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129";
                        }
                     }
                     else
                     {
                        // For a negative sum, the amount to pay may be either 0 or equal to the
                        // sum. For example, with a sum of -10, both 0 and -10 pass.
                        if ( ! ( ( ( A55FETOTMntPagar == 0 ) ) || ( ( A55FETOTMntPagar == AV13total ) ) ) )
                        {
                           AV10error = true;
                           AV17errDescription = "A-130-FETOTMntPagar - Dato inválido. C130=C124+C125+C129 o C130=0";
                        }
                     }
                  }
               }
               // Minimum-rate tax is rebuilt as net times rate over 100, rounded to 2 places. For
               // example, a net of 1000 at rate 10 gives 100.00.
               AV23FETOTMntIVATasaMin = A40FETOTMntNetoIvaTasaMin*A43FETOTIVATasaMin/ 100;
               AV23FETOTMntIVATasaMin = NumberUtil.Round( AV23FETOTMntIVATasaMin, 2);
               // The stored amount passes when it lies inside an inclusive band around the rebuilt
               // value. With the figures above and a tolerance of 0.05, any amount from 99.95 to
               // 100.05 is accepted.
               if ( ! ( ( AV23FETOTMntIVATasaMin - AV24redFETotMntIvaTasaMin <= A45FETOTMntIVATasaMin ) && ( A45FETOTMntIVATasaMin <= AV23FETOTMntIVATasaMin + AV24redFETotMntIvaTasaMin ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-121 error no cumple Total iva Tasa minima = Tasa Mínima * Monto Neto Iva tasa minima";
               }
               // Basic-rate tax is rebuilt the same way and compared within the basic-rate
               // tolerance. For example, a net of 1000 at rate 22 gives 220.00.
               AV22FETOTMntIVATasaBasica = A41FETOTMntNetoIVATasaBasica*A44FETOTIVATasaBasica/ 100;
               AV22FETOTMntIVATasaBasica = NumberUtil.Round( AV22FETOTMntIVATasaBasica, 2);
               if ( ! ( ( AV22FETOTMntIVATasaBasica - AV25redFETotMntIvaTasaBasica <= A46FETOTMntIVATasaBasica ) && ( A46FETOTMntIVATasaBasica <= AV22FETOTMntIVATasaBasica + AV25redFETotMntIvaTasaBasica ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-122 no se cumple FETotMntIVATasaBasica = FETotMntNetoIVATasaBasica*FETotIvaTasaBasica/100";
               }
               // The basic-rate net is rebuilt from the detail lines plus the surcharges. Discount
               // rows are then subtracted one at a time, never going below zero.
               /* Using cursor P001A3 */
               pr_default.execute(1, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
               // Cursor 1's single sum of the indicator-3 detail amounts is read from its buffer
               // without testing the cursor status, and the cursor is closed at once.
               AV35FETOTMntNetoIVATasaBasica = P001A3_AV35FETOTMntNetoIVATasaBasica[0];
               pr_default.close(1);
               /* Using cursor P001A4 */
               pr_default.execute(2, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
               // Cursor 2 adds the surcharge ("R") rows with billing indicator 3 to the running
               // net.
               AV35FETOTMntNetoIVATasaBasica += P001A4_AV35FETOTMntNetoIVATasaBasica[0];
               pr_default.close(2);
               /* Using cursor P001A5 */
               pr_default.execute(3, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
               // Cursor 3 returns the discount ("D") rows with billing indicator 3 in line order,
               // and each row is applied separately so that the floor at zero holds at every step.
               while ( (pr_default.getStatus(3) != 101) )
               {
                  A84DRGTpoMovDR = P001A5_A84DRGTpoMovDR[0];
                  n84DRGTpoMovDR = P001A5_n84DRGTpoMovDR[0];
                  A89DRGIndFactDR = P001A5_A89DRGIndFactDR[0];
                  n89DRGIndFactDR = P001A5_n89DRGIndFactDR[0];
                  A88DRGValorDR = P001A5_A88DRGValorDR[0];
                  n88DRGValorDR = P001A5_n88DRGValorDR[0];
                  A83DRGNroLinDR = P001A5_A83DRGNroLinDR[0];
                  // Floors the running net instead of letting it go negative. For example, 100
                  // minus a discount of 30 leaves 70; a further discount of 90 then makes it 0,
                  // not -20.
                  if ( AV35FETOTMntNetoIVATasaBasica - A88DRGValorDR < 0 )
                  {
                     AV35FETOTMntNetoIVATasaBasica = 0;
                  }
                  else
                  {
                     AV35FETOTMntNetoIVATasaBasica -= A88DRGValorDR ;
                  }
                  pr_default.readNext(3);
               }
               pr_default.close(3);
               // Rounded to 2 places before the optional gross-to-net step, and again after it, so
               // that both values compared below carry two decimals.
               AV35FETOTMntNetoIVATasaBasica = NumberUtil.Round( AV35FETOTMntNetoIVATasaBasica, 2);
               // When the document states gross amounts, the rebuilt figure still includes tax and
               // is reduced to net. For example, 1220 at a basic rate of 22 becomes 1220 / 1.22 =
               // 1000.00.
               if ( A11FEIDDocMntBruto == 1 )
               {
                  AV35FETOTMntNetoIVATasaBasica /= ( 1+A44FETOTIVATasaBasica/ 100 );
                  AV35FETOTMntNetoIVATasaBasica = NumberUtil.Round( AV35FETOTMntNetoIVATasaBasica, 2);
               }
               // The stored basic-rate net must lie within the basic-rate tax tolerance of the
               // rebuilt figure; there is no separate tolerance for the net.
               if ( ! ( ( AV35FETOTMntNetoIVATasaBasica - AV25redFETotMntIvaTasaBasica <= A41FETOTMntNetoIVATasaBasica ) && ( A41FETOTMntNetoIVATasaBasica <= AV35FETOTMntNetoIVATasaBasica + AV25redFETotMntIvaTasaBasica ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "FETOTMntNetoIVATasaBasica = ? DETMontoItem con DETIndFact = 3 - ? DRGValorDR con DRGTpoMovDR = 'D' y DRGIndFactDR = 3 +  - ? DRGValorDR con DRGTpoMovDR = 'R' y DRGIndFactDR = 3 (dividir entre 1+tasa basica si FEIDDocMntBruto = 1)";
               }
               // Sums seven net and exempt amounts with the three stored tax amounts. The stored
               // values are used, not the rebuilt ones above, so a tax amount that fails its own
               // check still feeds this total.
               AV21FETotMntTotal = A36FETOTMntNoGrv+A37FETOTMntExpoyAsim+A38FETOTMntImpuestoPerc+A39FETOTMntIVaenSusp+A42FETOTMntNetoIVAOtra+A41FETOTMntNetoIVATasaBasica+A40FETOTMntNetoIvaTasaMin+A45FETOTMntIVATasaMin+A46FETOTMntIVATasaBasica+A47FETOTMntIVAOtra;
               // Writes the computed total, the tolerance and the stored total to the debug trace
               // under this procedure's name. These calls do not affect the result.
               new prcdebugfile(context ).execute(  AV42Pgmname,  "TOTAL ") ;
               new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( AV21FETotMntTotal, 18, 2)) ;
               new prcdebugfile(context ).execute(  AV42Pgmname,  "Redondeo") ;
               new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( AV31redFETOTMntTotal, 18, 2)) ;
               new prcdebugfile(context ).execute(  AV42Pgmname,  "Total real") ;
               new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( A48FETOTMntTotal, 18, 2)) ;
               new prcdebugfile(context ).execute(  AV42Pgmname,  "---") ;
               // The stored total must lie within the inclusive band of AV31redFETOTMntTotal
               // around the sum. For example, a sum of 1320.00 with tolerance 0.01 accepts 1319.99
               // to 1320.01.
               if ( ! ( ( AV21FETotMntTotal - AV31redFETOTMntTotal <= A48FETOTMntTotal ) && ( A48FETOTMntTotal <= AV21FETotMntTotal + AV31redFETOTMntTotal ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-124 Calculo invalido : (Monto Total) FETotMntTotal=sum(C112:C118)+ sum(C121:C123)";
               }
            }
            /* Using cursor P001A6 */
            pr_default.execute(4, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
            // Cursor 4 returns each retention/perception total row of the document. For each row,
            // cursor 5 sums the detail-level values that carry the same code.
            while ( (pr_default.getStatus(4) != 101) )
            {
               A52TOTCodRet = P001A6_A52TOTCodRet[0];
               n52TOTCodRet = P001A6_n52TOTCodRet[0];
               A53TOTValRetPerc = P001A6_A53TOTValRetPerc[0];
               n53TOTValRetPerc = P001A6_n53TOTValRetPerc[0];
               A164TOTRetencPercepsId = P001A6_A164TOTRetencPercepsId[0];
               AV20TOTCodRET = A52TOTCodRet;
               /* Using cursor P001A7 */
               pr_default.execute(5, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId, AV20TOTCodRET});
               // The sum for this code is read straight from the buffer and the cursor is closed
               // before the comparison, so cursor 5 can be reopened with the next code.
               AV19DetValRetPerc = P001A7_AV19DetValRetPerc[0];
               pr_default.close(5);
               // Compared for exact equality with no tolerance, so a difference of 0.01 fails.
               if ( ! ( A53TOTValRetPerc == AV19DetValRetPerc ) )
               {
                  AV10error = true;
                  AV17errDescription = "A-128 No coincide total TOTValRetPerc=Sum(DetValRetPerc)";
               }
               pr_default.readNext(4);
            }
            pr_default.close(4);
            /* Using cursor P001A8 */
            pr_default.execute(6, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
            // Adds the detail-line count from cursor 6 to AV18canLinDet, which is then checked
            // against the limits below.
            AV18canLinDet += P001A8_AV18canLinDet[0];
            pr_default.close(6);
            // Document types 101–103 and 201–203 allow up to 700 detail lines. All other types
            // allow up to 200. Both limits are inclusive.
            if ( ! ( ( A4FEIDDocTipoCFE != 101 ) && ( A4FEIDDocTipoCFE != 102 ) && ( A4FEIDDocTipoCFE != 103 ) && ( A4FEIDDocTipoCFE != 201 ) && ( A4FEIDDocTipoCFE != 202 ) && ( A4FEIDDocTipoCFE != 203 ) ) )
            {
               // Types 101 to 103 and 201 to 203 take this branch; 700 lines pass and 701 fail.
               if ( ! ( AV18canLinDet <= 700 ) )
               {
                  AV10error = true;
                  AV17errDescription = "no se cumple: Cantidad de lineas de detalle menor a 700";
               }
            }
            else
            {
               if ( ! ( AV18canLinDet <= 200 ) )
               {
                  AV10error = true;
                  AV17errDescription = "no se cumple: Cantidad de lineas de detalle menor a 200";
               }
            }
            // Checked after the limits, so a document with no lines ends with this message.
            if ( AV18canLinDet == 0 )
            {
               AV10error = true;
               AV17errDescription = "no se cumple: Cantidad de lineas de detalle mayor a 0" ;
            }
            /* Using cursor P001A9 */
            pr_default.execute(7, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
            // Cursor 7 returns the detail lines in line-number order. Each line is checked on its
            // own, and the discount/surcharge and reference checks below run again inside this
            // loop for every line.
            while ( (pr_default.getStatus(7) != 101) )
            {
               A56DETNroLinDet = P001A9_A56DETNroLinDet[0];
               A59DETIndFact = P001A9_A59DETIndFact[0];
               n59DETIndFact = P001A9_n59DETIndFact[0];
               A60DETIndAgenteResp = P001A9_A60DETIndAgenteResp[0];
               n60DETIndAgenteResp = P001A9_n60DETIndAgenteResp[0];
               A67DETDescuentoMonto = P001A9_A67DETDescuentoMonto[0];
               n67DETDescuentoMonto = P001A9_n67DETDescuentoMonto[0];
               A70DETRecargoPct = P001A9_A70DETRecargoPct[0];
               n70DETRecargoPct = P001A9_n70DETRecargoPct[0];
               A71DETRecargoMnt = P001A9_A71DETRecargoMnt[0];
               n71DETRecargoMnt = P001A9_n71DETRecargoMnt[0];
               A78DETMontoItem = P001A9_A78DETMontoItem[0];
               n78DETMontoItem = P001A9_n78DETMontoItem[0];
               A63DETCantidad = P001A9_A63DETCantidad[0];
               n63DETCantidad = P001A9_n63DETCantidad[0];
               A65DETPrecioUnitario = P001A9_A65DETPrecioUnitario[0];
               n65DETPrecioUnitario = P001A9_n65DETPrecioUnitario[0];
               // When present, the billing indicator must be 1 to 12.
               if ( ! ( P001A9_n59DETIndFact[0] ) )
               {
                  if ( ! ( ( A59DETIndFact >= 1 ) && ( A59DETIndFact <= 12 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Indicador de Facturación no corresponde a un valor valido";
                  }
               }
               if ( ! ( P001A9_n60DETIndAgenteResp[0] ) )
               {
                  // When present, the agent/responsible indicator must be exactly "R".
                  if ( ! ( StringUtil.StrCmp(A60DETIndAgenteResp, "R") == 0 ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Indicador Agente/Responsable tiene que ser R";
                  }
               }
               // A discount percentage with a null discount amount fails. The percentage's value
               // is never copied out; only its null flag from the buffer is used.
               if ( ! ( ( P001A9_n66DETDescuentoPct[0] ) || ( ! (P001A9_n67DETDescuentoMonto[0]) ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "C-12 Descuento en % (Si existe C12 , debe existir C13 Monto Descuento";
               }
               /* Using cursor P001A10 */
               pr_default.execute(8, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId, A56DETNroLinDet});
               // Cursor 8 is keyed by this line's number, so it returns only the discount
               // breakdown rows of the current line.
               while ( (pr_default.getStatus(8) != 101) )
               {
                  A68DETDescTipo = P001A10_A68DETDescTipo[0];
                  n68DETDescTipo = P001A10_n68DETDescTipo[0];
                  A166DETDescId = P001A10_A166DETDescId[0];
                  // Each breakdown row's type must be 1 or 2. The null flag is not consulted.
                  if ( ! ( ( A68DETDescTipo == 1 ) || ( A68DETDescTipo == 2 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Detalle distribución subdescuento tipo no corresponde a un valor valido";
                  }
                  pr_default.readNext(8);
               }
               pr_default.close(8);
               // Fails when the surcharge amount is present but the surcharge percentage is null.
               if ( ! ( ( P001A9_n71DETRecargoMnt[0] ) || ( ! (P001A9_n70DETRecargoPct[0]) ) ) )
               {
                  AV10error = true;
                  AV17errDescription = "c-16, Recargo en % , si existe C16 debe existir C17";
               }
               /* Using cursor P001A11 */
               pr_default.execute(9, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId, A56DETNroLinDet});
               // Cursor 9 returns the surcharge breakdown rows of the current line, and each row's
               // type must be 1 or 2.
               while ( (pr_default.getStatus(9) != 101) )
               {
                  A72DETRecargoTipo = P001A11_A72DETRecargoTipo[0];
                  n72DETRecargoTipo = P001A11_n72DETRecargoTipo[0];
                  A167DetRecargoId = P001A11_A167DetRecargoId[0];
                  if ( ! ( ( A72DETRecargoTipo == 1 ) || ( A72DETRecargoTipo == 2 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Detalle distribución subrecargo tipo no corresponde a un valor valido";
                  }
                  pr_default.readNext(9);
               }
               pr_default.close(9);
               // Same exclusion as above: line amount arithmetic is checked for every document
               // type except 181, 182, 281 and 282.
               if ( ! ( ! ( ( A4FEIDDocTipoCFE != 181 ) && ( A4FEIDDocTipoCFE != 182 ) && ( A4FEIDDocTipoCFE != 281 ) ) || ( A4FEIDDocTipoCFE == 282 ) ) )
               {
                  // A line with billing indicator 5 must carry an amount of exactly 0, and the
                  // quantity-times-price formula is skipped.
                  if ( ( A59DETIndFact == 5 ) )
                  {
                     if ( ! ( A78DETMontoItem == 0 ) )
                     {
                        AV10error = true;
                        AV17errDescription = "Monto item debe ser 0 cuando el indicador de facturación es 5";
                     }
                  }
                  else
                  {
                     // Writes the line's inputs and both amounts to the debug trace. These calls
                     // do not affect the result.
                     new prcdebugfile(context ).execute(  AV42Pgmname,  "det cantidad") ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( A63DETCantidad, 18, 3)) ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( A65DETPrecioUnitario, 18, 6)) ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( A67DETDescuentoMonto, 18, 2)) ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( A71DETRecargoMnt, 18, 2)) ;
                     // Rebuilds the line amount as quantity times unit price, minus the discount
                     // amount, plus the surcharge amount. For example, 3 × 10.50 − 1.50 + 0 =
                     // 30.00.
                     AV33detMontoItem = A63DETCantidad*A65DETPrecioUnitario-A67DETDescuentoMonto+A71DETRecargoMnt;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  "...") ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( A78DETMontoItem, 18, 2)) ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  StringUtil.Str( AV33detMontoItem, 18, 2)) ;
                     new prcdebugfile(context ).execute(  AV42Pgmname,  "--") ;
                     // The stored amount passes within an inclusive band of AV32redDetMntoItem.
                     // With the figures above and a tolerance of 0.01, a stored 30.01 passes and
                     // 30.02 fails.
                     if ( ! ( ( A78DETMontoItem - AV32redDetMntoItem <= AV33detMontoItem ) && ( A78DETMontoItem + AV32redDetMntoItem >= AV33detMontoItem ) ) )
                     {
                        AV10error = true;
                        AV17errDescription = "no se cumple : DetalleMontoItem = (DetCantidad*DetPrecioUnitario) - DetDescuentoMonto + DetRecargoMnt ,C24=(C9*C11)–C13+C17" ;
                     }
                  }
               }
               /* Using cursor P001A12 */
               pr_default.execute(10, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
               // Cursor 10 is keyed on the header alone, so every document-level
               // discount/surcharge row is checked again for each detail line.
               while ( (pr_default.getStatus(10) != 101) )
               {
                  A84DRGTpoMovDR = P001A12_A84DRGTpoMovDR[0];
                  n84DRGTpoMovDR = P001A12_n84DRGTpoMovDR[0];
                  A85DRGTpoDR = P001A12_A85DRGTpoDR[0];
                  n85DRGTpoDR = P001A12_n85DRGTpoDR[0];
                  A89DRGIndFactDR = P001A12_A89DRGIndFactDR[0];
                  n89DRGIndFactDR = P001A12_n89DRGIndFactDR[0];
                  A83DRGNroLinDR = P001A12_A83DRGNroLinDR[0];
                  // Movement type must be "D" or "R".
                  if ( ! ( ( StringUtil.StrCmp(A84DRGTpoMovDR, "D") == 0 ) || ( StringUtil.StrCmp(A84DRGTpoMovDR, "R") == 0 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Descuentos o Recargos - Tipo movimiento no corresponde a un valor valido";
                  }
                  // Discount/surcharge type must be 1 or 2.
                  if ( ! ( ( A85DRGTpoDR == 1 ) || ( A85DRGTpoDR == 2 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Descuentos o Recargos - Tipo de descuento o recargo no corresponde a un valor valido";
                  }
                  // Billing indicator on these rows must be 1 to 12, the same range as on detail
                  // lines.
                  if ( ! ( ( A89DRGIndFactDR >= 1 ) && ( A89DRGIndFactDR <= 12 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "Descuentos o Recargos - Indicador de facturación no corresponde a un valor valido";
                  }
                  pr_default.readNext(10);
               }
               pr_default.close(10);
               // Reset for each detail line because cursor 11 is reopened for each line and
               // decides the flag again.
               AV50hayReferencias = 0;
               /* Using cursor P001A13 */
               pr_default.execute(11, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
               // Cursor 11 returns the document's reference rows in line order. Like cursor 10, it
               // is keyed on the header only.
               while ( (pr_default.getStatus(11) != 101) )
               {
                  A97REFTpoDocRef = P001A13_A97REFTpoDocRef[0];
                  n97REFTpoDocRef = P001A13_n97REFTpoDocRef[0];
                  A96REFIndGlobal = P001A13_A96REFIndGlobal[0];
                  n96REFIndGlobal = P001A13_n96REFIndGlobal[0];
                  A99REFNroCFERef = P001A13_A99REFNroCFERef[0];
                  n99REFNroCFERef = P001A13_n99REFNroCFERef[0];
                  A100REFRazonRef = P001A13_A100REFRazonRef[0];
                  n100REFRazonRef = P001A13_n100REFRazonRef[0];
                  A95REFNroLinRef = P001A13_A95REFNroLinRef[0];
                  // Any row at all counts as a reference for the check after the loop, even one
                  // that fails the rules below.
                  AV50hayReferencias = 1;
                  // A referenced type must be one of the same codes accepted for the document
                  // itself. 224 is accepted here as well. A null referenced type passes this
                  // branch.
                  if ( ! ( ! ( ! (P001A13_n97REFTpoDocRef[0]) && ( A97REFTpoDocRef != 101 ) && ( A97REFTpoDocRef != 102 ) && ( A97REFTpoDocRef != 103 ) && ( A97REFTpoDocRef != 111 ) && ( A97REFTpoDocRef != 112 ) && ( A97REFTpoDocRef != 113 ) && ( A97REFTpoDocRef != 181 ) && ( A97REFTpoDocRef != 182 ) && ( A97REFTpoDocRef != 121 ) && ( A97REFTpoDocRef != 122 ) && ( A97REFTpoDocRef != 123 ) && ( A97REFTpoDocRef != 124 ) && ( A97REFTpoDocRef != 201 ) && ( A97REFTpoDocRef != 202 ) && ( A97REFTpoDocRef != 203 ) && ( A97REFTpoDocRef != 211 ) && ( A97REFTpoDocRef != 212 ) && ( A97REFTpoDocRef != 213 ) && ( A97REFTpoDocRef != 281 ) && ( A97REFTpoDocRef != 282 ) && ( A97REFTpoDocRef != 221 ) && ( A97REFTpoDocRef != 222 ) && ( A97REFTpoDocRef != 223 ) ) || ( A97REFTpoDocRef == 224 ) ) )
                  {
                     AV17errDescription = "F3 - RefTpoDocRef Tipo CFE de referencia no se corresponde con valores de la tabla" ;
                     AV10error = true;
                  }
                  else
                  {
                     // Reached when the referenced type is valid or null. A row with a type must
                     // have a referenced CFE number. A row with a null type passes only if its
                     // global indicator is non-null. If both are null, it fails.
                     if ( ! ( ( P001A13_n97REFTpoDocRef[0] ) && ! ( P001A13_n96REFIndGlobal[0] ) ) )
                     {
                        if ( ! ( ! ( P001A13_n97REFTpoDocRef[0] ) && ! ( P001A13_n99REFNroCFERef[0] ) ) )
                        {
                           AV10error = true;
                           AV17errDescription = "F-2 Se debe completar Tipo, Serie ,N° y/o fecha de referencia cuando Indicador de referencia es Nulo o Tipo Doc 112,113, 122,123,212,213,222,223";
                        }
                     }
                  }
                  // Global indicator 1 requires a reason that is non-null and not blank after
                  // trimming trailing spaces.
                  if ( ( A96REFIndGlobal == 1 ) )
                  {
                     if ( ! ( ( ! (P001A13_n100REFRazonRef[0]) ) && ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( A100REFRazonRef)) ) ) ) )
                     {
                        AV10error = true;
                        AV17errDescription = "F-2 Se debe completar el motivo de referencia cuando Indicador de referencia es 1";
                     }
                  }
                  pr_default.readNext(11);
               }
               pr_default.close(11);
               // Document types 112, 113, 122, 123, 212, 213, 222 and 223 must have at least one
               // reference row. Because this sits in the detail loop, a document with no detail
               // lines never reaches it.
               if ( ( AV50hayReferencias == 0 ) )
               {
                  if ( ! ( ( AV34FEIDDOCTipoCfe != 112 ) && ( AV34FEIDDOCTipoCfe != 113 ) && ( AV34FEIDDOCTipoCfe != 212 ) && ( AV34FEIDDOCTipoCfe != 213 ) && ( AV34FEIDDOCTipoCfe != 122 ) && ( AV34FEIDDOCTipoCfe != 123 ) && ( AV34FEIDDOCTipoCfe != 222 ) && ( AV34FEIDDOCTipoCfe != 223 ) ) )
                  {
                     AV10error = true;
                     AV17errDescription = "F- Se debe completar el motivo de referencia o docúmentos relacionados";
                  }
               }
               // Moves to the next detail line only after the line-level and header-level child
               // cursors have been closed, so they can be reopened for that line.
               pr_default.readNext(7);
            }
            // The detail cursor is closed before leaving the header loop.
            pr_default.close(7);
            // Ends the header loop after the first row, so readNext is never called on cursor 0.
            break;
         }
         // Closes the header cursor whether or not a row was found.
         pr_default.close(0);
         // Runs only when executePrivate finishes normally; an exception skips it.
         cleanup();
      }

      /// <summary>
      /// Ends a run: closes remaining cursors, then the connections when this instance owns its
      /// context.
      /// </summary>
      public void cleanup( )
      {
         CloseOpenCursors();
         // A callee sharing its caller's context leaves the connections open for the caller.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      /// <summary>
      /// Has nothing to close, since executePrivate closes each cursor itself right after use.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Allocates a one-element buffer and a null-flag buffer for every cursor column, then
      /// creates the data store provider that binds them, cursor by cursor, to the queries of
      /// prcvalidadatos__default.
      /// </summary>
      public override void initialize( )
      {
         // Each buffer holds the current row's value in element 0. Null flags start false and are
         // overwritten on every read.
         P001A2_A4FEIDDocTipoCFE = new short[1] ;
         P001A2_n4FEIDDocTipoCFE = new bool[] {false} ;
         P001A2_A3FECabId = new long[1] ;
         P001A2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A2_A1EmpresaId = new long[1] ;
         P001A2_A8FEIDDocTipoTraslado = new short[1] ;
         P001A2_n8FEIDDocTipoTraslado = new bool[] {false} ;
         P001A2_A9FEIDDocPeriodoDesde = new DateTime[] {DateTime.MinValue} ;
         P001A2_n9FEIDDocPeriodoDesde = new bool[] {false} ;
         P001A2_A10FEIDDocPeriodoHasta = new DateTime[] {DateTime.MinValue} ;
         P001A2_n10FEIDDocPeriodoHasta = new bool[] {false} ;
         P001A2_A11FEIDDocMntBruto = new short[1] ;
         P001A2_n11FEIDDocMntBruto = new bool[] {false} ;
         P001A2_A12FEIDDocFmaPago = new short[1] ;
         P001A2_n12FEIDDocFmaPago = new bool[] {false} ;
         P001A2_A312FEIDDocModVenta = new short[1] ;
         P001A2_n312FEIDDocModVenta = new bool[] {false} ;
         P001A2_A313FEIDDocViaTransp = new short[1] ;
         P001A2_n313FEIDDocViaTransp = new bool[] {false} ;
         P001A2_A14FEEMIRUCEmisor = new long[1] ;
         P001A2_n14FEEMIRUCEmisor = new bool[] {false} ;
         P001A2_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P001A2_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
         P001A2_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P001A2_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
         P001A2_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P001A2_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
         P001A2_A39FETOTMntIVaenSusp = new decimal[1] ;
         P001A2_n39FETOTMntIVaenSusp = new bool[] {false} ;
         P001A2_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P001A2_n38FETOTMntImpuestoPerc = new bool[] {false} ;
         P001A2_A37FETOTMntExpoyAsim = new decimal[1] ;
         P001A2_n37FETOTMntExpoyAsim = new bool[] {false} ;
         P001A2_A36FETOTMntNoGrv = new decimal[1] ;
         P001A2_n36FETOTMntNoGrv = new bool[] {false} ;
         P001A2_A35FETOTTpoCambio = new decimal[1] ;
         P001A2_n35FETOTTpoCambio = new bool[] {false} ;
         P001A2_A34FETOTTpoMoneda = new string[] {""} ;
         P001A2_n34FETOTTpoMoneda = new bool[] {false} ;
         P001A2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P001A2_n7FEIDDocFchEmis = new bool[] {false} ;
         P001A2_A25FERECTipoDocRecep = new short[1] ;
         P001A2_n25FERECTipoDocRecep = new bool[] {false} ;
         P001A2_A27FERECDocRecep = new string[] {""} ;
         P001A2_n27FERECDocRecep = new bool[] {false} ;
         P001A2_A26FERECCodPaisRecep = new string[] {""} ;
         P001A2_n26FERECCodPaisRecep = new bool[] {false} ;
         P001A2_A54FETOTMontoNF = new decimal[1] ;
         P001A2_n54FETOTMontoNF = new bool[] {false} ;
         P001A2_A49FETOTMntTotRetenido = new decimal[1] ;
         P001A2_n49FETOTMntTotRetenido = new bool[] {false} ;
         P001A2_A48FETOTMntTotal = new decimal[1] ;
         P001A2_n48FETOTMntTotal = new bool[] {false} ;
         P001A2_A55FETOTMntPagar = new decimal[1] ;
         P001A2_n55FETOTMntPagar = new bool[] {false} ;
         P001A2_A43FETOTIVATasaMin = new decimal[1] ;
         P001A2_n43FETOTIVATasaMin = new bool[] {false} ;
         P001A2_A45FETOTMntIVATasaMin = new decimal[1] ;
         P001A2_n45FETOTMntIVATasaMin = new bool[] {false} ;
         P001A2_A44FETOTIVATasaBasica = new decimal[1] ;
         P001A2_n44FETOTIVATasaBasica = new bool[] {false} ;
         P001A2_A46FETOTMntIVATasaBasica = new decimal[1] ;
         P001A2_n46FETOTMntIVATasaBasica = new bool[] {false} ;
         P001A2_A47FETOTMntIVAOtra = new decimal[1] ;
         P001A2_n47FETOTMntIVAOtra = new bool[] {false} ;
         // Starting values for the row fields that are not numeric, so they are set even before
         // any row is read.
         A2FEFechaAlta = DateTime.MinValue;
         A9FEIDDocPeriodoDesde = DateTime.MinValue;
         A10FEIDDocPeriodoHasta = DateTime.MinValue;
         A34FETOTTpoMoneda = "";
         A7FEIDDocFchEmis = DateTime.MinValue;
         A27FERECDocRecep = "";
         A26FERECCodPaisRecep = "";
         // The aggregate cursors 1 and 2 share the name of the running net but write into separate
         // buffers; executePrivate combines them.
         P001A3_AV35FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P001A4_AV35FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P001A5_A1EmpresaId = new long[1] ;
         P001A5_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A5_A3FECabId = new long[1] ;
         P001A5_A84DRGTpoMovDR = new string[] {""} ;
         P001A5_n84DRGTpoMovDR = new bool[] {false} ;
         P001A5_A89DRGIndFactDR = new short[1] ;
         P001A5_n89DRGIndFactDR = new bool[] {false} ;
         P001A5_A88DRGValorDR = new decimal[1] ;
         P001A5_n88DRGValorDR = new bool[] {false} ;
         P001A5_A83DRGNroLinDR = new short[1] ;
         A84DRGTpoMovDR = "";
         P001A6_A1EmpresaId = new long[1] ;
         P001A6_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A6_A3FECabId = new long[1] ;
         P001A6_A52TOTCodRet = new string[] {""} ;
         P001A6_n52TOTCodRet = new bool[] {false} ;
         P001A6_A53TOTValRetPerc = new decimal[1] ;
         P001A6_n53TOTValRetPerc = new bool[] {false} ;
         P001A6_A164TOTRetencPercepsId = new short[1] ;
         A52TOTCodRet = "";
         AV20TOTCodRET = "";
         P001A7_AV19DetValRetPerc = new decimal[1] ;
         // The count buffer is a short, matching getShort in getResults.
         P001A8_AV18canLinDet = new short[1] ;
         P001A9_A1EmpresaId = new long[1] ;
         P001A9_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A9_A3FECabId = new long[1] ;
         P001A9_A56DETNroLinDet = new short[1] ;
         P001A9_A59DETIndFact = new short[1] ;
         P001A9_n59DETIndFact = new bool[] {false} ;
         P001A9_A60DETIndAgenteResp = new string[] {""} ;
         P001A9_n60DETIndAgenteResp = new bool[] {false} ;
         P001A9_A67DETDescuentoMonto = new decimal[1] ;
         P001A9_n67DETDescuentoMonto = new bool[] {false} ;
         P001A9_A70DETRecargoPct = new decimal[1] ;
         P001A9_n70DETRecargoPct = new bool[] {false} ;
         P001A9_A71DETRecargoMnt = new decimal[1] ;
         P001A9_n71DETRecargoMnt = new bool[] {false} ;
         P001A9_A78DETMontoItem = new decimal[1] ;
         P001A9_n78DETMontoItem = new bool[] {false} ;
         P001A9_A63DETCantidad = new decimal[1] ;
         P001A9_n63DETCantidad = new bool[] {false} ;
         P001A9_A65DETPrecioUnitario = new decimal[1] ;
         P001A9_n65DETPrecioUnitario = new bool[] {false} ;
         // Detail lines also carry a discount-percentage buffer; only its null flag is read, by
         // the percentage/amount check.
         P001A9_A66DETDescuentoPct = new decimal[1] ;
         P001A9_n66DETDescuentoPct = new bool[] {false} ;
         A60DETIndAgenteResp = "";
         P001A10_A1EmpresaId = new long[1] ;
         P001A10_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A10_A3FECabId = new long[1] ;
         P001A10_A56DETNroLinDet = new short[1] ;
         P001A10_A68DETDescTipo = new short[1] ;
         P001A10_n68DETDescTipo = new bool[] {false} ;
         P001A10_A166DETDescId = new short[1] ;
         P001A11_A1EmpresaId = new long[1] ;
         P001A11_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A11_A3FECabId = new long[1] ;
         P001A11_A56DETNroLinDet = new short[1] ;
         P001A11_A72DETRecargoTipo = new short[1] ;
         P001A11_n72DETRecargoTipo = new bool[] {false} ;
         P001A11_A167DetRecargoId = new short[1] ;
         P001A12_A1EmpresaId = new long[1] ;
         P001A12_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A12_A3FECabId = new long[1] ;
         P001A12_A84DRGTpoMovDR = new string[] {""} ;
         P001A12_n84DRGTpoMovDR = new bool[] {false} ;
         P001A12_A85DRGTpoDR = new short[1] ;
         P001A12_n85DRGTpoDR = new bool[] {false} ;
         P001A12_A89DRGIndFactDR = new short[1] ;
         P001A12_n89DRGIndFactDR = new bool[] {false} ;
         P001A12_A83DRGNroLinDR = new short[1] ;
         P001A13_A1EmpresaId = new long[1] ;
         P001A13_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001A13_A3FECabId = new long[1] ;
         P001A13_A97REFTpoDocRef = new short[1] ;
         P001A13_n97REFTpoDocRef = new bool[] {false} ;
         P001A13_A96REFIndGlobal = new short[1] ;
         P001A13_n96REFIndGlobal = new bool[] {false} ;
         P001A13_A99REFNroCFERef = new int[1] ;
         P001A13_n99REFNroCFERef = new bool[] {false} ;
         P001A13_A100REFRazonRef = new string[] {""} ;
         P001A13_n100REFRazonRef = new bool[] {false} ;
         P001A13_A95REFNroLinRef = new short[1] ;
         A100REFRazonRef = "";
         // The outer array's position is the cursor number passed to execute, and each inner
         // array's order must match the buf indexes used by getResults for that cursor. Reordering
         // either side puts values into the wrong buffers.
         pr_default = new DataStoreProvider(context, new prcvalidadatos__default(),
            new Object[][] {
                new Object[] {
               P001A2_A4FEIDDocTipoCFE, P001A2_n4FEIDDocTipoCFE, P001A2_A3FECabId, P001A2_A2FEFechaAlta, P001A2_A1EmpresaId, P001A2_A8FEIDDocTipoTraslado, P001A2_n8FEIDDocTipoTraslado, P001A2_A9FEIDDocPeriodoDesde, P001A2_n9FEIDDocPeriodoDesde, P001A2_A10FEIDDocPeriodoHasta,
               P001A2_n10FEIDDocPeriodoHasta, P001A2_A11FEIDDocMntBruto, P001A2_n11FEIDDocMntBruto, P001A2_A12FEIDDocFmaPago, P001A2_n12FEIDDocFmaPago, P001A2_A312FEIDDocModVenta, P001A2_n312FEIDDocModVenta, P001A2_A313FEIDDocViaTransp, P001A2_n313FEIDDocViaTransp, P001A2_A14FEEMIRUCEmisor,
               P001A2_n14FEEMIRUCEmisor, P001A2_A42FETOTMntNetoIVAOtra, P001A2_n42FETOTMntNetoIVAOtra, P001A2_A41FETOTMntNetoIVATasaBasica, P001A2_n41FETOTMntNetoIVATasaBasica, P001A2_A40FETOTMntNetoIvaTasaMin, P001A2_n40FETOTMntNetoIvaTasaMin, P001A2_A39FETOTMntIVaenSusp, P001A2_n39FETOTMntIVaenSusp, P001A2_A38FETOTMntImpuestoPerc,
               P001A2_n38FETOTMntImpuestoPerc, P001A2_A37FETOTMntExpoyAsim, P001A2_n37FETOTMntExpoyAsim, P001A2_A36FETOTMntNoGrv, P001A2_n36FETOTMntNoGrv, P001A2_A35FETOTTpoCambio, P001A2_n35FETOTTpoCambio, P001A2_A34FETOTTpoMoneda, P001A2_n34FETOTTpoMoneda, P001A2_A7FEIDDocFchEmis,
               P001A2_n7FEIDDocFchEmis, P001A2_A25FERECTipoDocRecep, P001A2_n25FERECTipoDocRecep, P001A2_A27FERECDocRecep, P001A2_n27FERECDocRecep, P001A2_A26FERECCodPaisRecep, P001A2_n26FERECCodPaisRecep, P001A2_A54FETOTMontoNF, P001A2_n54FETOTMontoNF, P001A2_A49FETOTMntTotRetenido,
               P001A2_n49FETOTMntTotRetenido, P001A2_A48FETOTMntTotal, P001A2_n48FETOTMntTotal, P001A2_A55FETOTMntPagar, P001A2_n55FETOTMntPagar, P001A2_A43FETOTIVATasaMin, P001A2_n43FETOTIVATasaMin, P001A2_A45FETOTMntIVATasaMin, P001A2_n45FETOTMntIVATasaMin, P001A2_A44FETOTIVATasaBasica,
               P001A2_n44FETOTIVATasaBasica, P001A2_A46FETOTMntIVATasaBasica, P001A2_n46FETOTMntIVATasaBasica, P001A2_A47FETOTMntIVAOtra, P001A2_n47FETOTMntIVAOtra
               }
               , new Object[] {
               P001A3_AV35FETOTMntNetoIVATasaBasica
               }
               , new Object[] {
               P001A4_AV35FETOTMntNetoIVATasaBasica
               }
               , new Object[] {
               P001A5_A1EmpresaId, P001A5_A2FEFechaAlta, P001A5_A3FECabId, P001A5_A84DRGTpoMovDR, P001A5_n84DRGTpoMovDR, P001A5_A89DRGIndFactDR, P001A5_n89DRGIndFactDR, P001A5_A88DRGValorDR, P001A5_n88DRGValorDR, P001A5_A83DRGNroLinDR
               }
               , new Object[] {
               P001A6_A1EmpresaId, P001A6_A2FEFechaAlta, P001A6_A3FECabId, P001A6_A52TOTCodRet, P001A6_n52TOTCodRet, P001A6_A53TOTValRetPerc, P001A6_n53TOTValRetPerc, P001A6_A164TOTRetencPercepsId
               }
               , new Object[] {
               P001A7_AV19DetValRetPerc
               }
               , new Object[] {
               P001A8_AV18canLinDet
               }
               , new Object[] {
               P001A9_A1EmpresaId, P001A9_A2FEFechaAlta, P001A9_A3FECabId, P001A9_A56DETNroLinDet, P001A9_A59DETIndFact, P001A9_n59DETIndFact, P001A9_A60DETIndAgenteResp, P001A9_n60DETIndAgenteResp, P001A9_A67DETDescuentoMonto, P001A9_n67DETDescuentoMonto,
               P001A9_A70DETRecargoPct, P001A9_n70DETRecargoPct, P001A9_A71DETRecargoMnt, P001A9_n71DETRecargoMnt, P001A9_A78DETMontoItem, P001A9_n78DETMontoItem, P001A9_A63DETCantidad, P001A9_n63DETCantidad, P001A9_A65DETPrecioUnitario, P001A9_n65DETPrecioUnitario, P001A9_A66DETDescuentoPct, P001A9_n66DETDescuentoPct
               }
               , new Object[] {
               P001A10_A1EmpresaId, P001A10_A2FEFechaAlta, P001A10_A3FECabId, P001A10_A56DETNroLinDet, P001A10_A68DETDescTipo, P001A10_n68DETDescTipo, P001A10_A166DETDescId
               }
               , new Object[] {
               P001A11_A1EmpresaId, P001A11_A2FEFechaAlta, P001A11_A3FECabId, P001A11_A56DETNroLinDet, P001A11_A72DETRecargoTipo, P001A11_n72DETRecargoTipo, P001A11_A167DetRecargoId
               }
               , new Object[] {
               P001A12_A1EmpresaId, P001A12_A2FEFechaAlta, P001A12_A3FECabId, P001A12_A84DRGTpoMovDR, P001A12_n84DRGTpoMovDR, P001A12_A85DRGTpoDR, P001A12_n85DRGTpoDR, P001A12_A89DRGIndFactDR, P001A12_n89DRGIndFactDR, P001A12_A83DRGNroLinDR
               }
               , new Object[] {
               P001A13_A1EmpresaId, P001A13_A2FEFechaAlta, P001A13_A3FECabId, P001A13_A97REFTpoDocRef, P001A13_n97REFTpoDocRef, P001A13_A96REFIndGlobal, P001A13_n96REFIndGlobal, P001A13_A99REFNroCFERef, P001A13_n99REFNroCFERef, P001A13_A100REFRazonRef,
               P001A13_n100REFRazonRef, P001A13_A95REFNroLinRef
               }
            }
         );
         // Name under which the debug trace lines are written.
         AV42Pgmname = "prcValidaDatos";
         // Clears the context's error code before the procedure runs.
         context.Gx_err = 0;
      }

      /// <summary>
      /// Document type of the header row, tested against the accepted code list and used to choose
      /// which later checks run.
      /// </summary>
      private short A4FEIDDocTipoCFE ;
      private short A8FEIDDocTipoTraslado ;
      private short A11FEIDDocMntBruto ;
      private short A12FEIDDocFmaPago ;
      private short A312FEIDDocModVenta ;
      private short A313FEIDDocViaTransp ;
      private short A25FERECTipoDocRecep ;
      /// <summary>
      /// Copy of the document type read by the no-reference check.
      /// </summary>
      private short AV34FEIDDOCTipoCfe ;
      private short A89DRGIndFactDR ;
      private short A83DRGNroLinDR ;
      private short A164TOTRetencPercepsId ;
      /// <summary>
      /// Holds the detail-line count that is checked against the zero, 200 and 700 limits.
      /// </summary>
      private short AV18canLinDet ;
      private short A56DETNroLinDet ;
      private short A59DETIndFact ;
      private short A68DETDescTipo ;
      private short A166DETDescId ;
      private short A72DETRecargoTipo ;
      private short A167DetRecargoId ;
      private short A85DRGTpoDR ;
      /// <summary>
      /// 1 once any reference row has been read for the current detail line, otherwise 0.
      /// </summary>
      private short AV50hayReferencias ;
      private short A97REFTpoDocRef ;
      private short A96REFIndGlobal ;
      private short A95REFNroLinRef ;
      private int A99REFNroCFERef ;
      private long AV15EmpresaId ;
      private long AV8FECabId ;
      private long A3FECabId ;
      private long A1EmpresaId ;
      private long A14FEEMIRUCEmisor ;
      /// <summary>
      /// Tolerances read from parameters at the start of each run; each sets the half-width of an
      /// inclusive band.
      /// </summary>
      private decimal AV24redFETotMntIvaTasaMin ;
      private decimal AV25redFETotMntIvaTasaBasica ;
      private decimal AV31redFETOTMntTotal ;
      private decimal AV32redDetMntoItem ;
      private decimal A42FETOTMntNetoIVAOtra ;
      private decimal A41FETOTMntNetoIVATasaBasica ;
      private decimal A40FETOTMntNetoIvaTasaMin ;
      private decimal A39FETOTMntIVaenSusp ;
      private decimal A38FETOTMntImpuestoPerc ;
      private decimal A37FETOTMntExpoyAsim ;
      private decimal A36FETOTMntNoGrv ;
      private decimal A35FETOTTpoCambio ;
      private decimal A54FETOTMontoNF ;
      private decimal A49FETOTMntTotRetenido ;
      private decimal A48FETOTMntTotal ;
      private decimal A55FETOTMntPagar ;
      private decimal A43FETOTIVATasaMin ;
      private decimal A45FETOTMntIVATasaMin ;
      private decimal A44FETOTIVATasaBasica ;
      private decimal A46FETOTMntIVATasaBasica ;
      private decimal A47FETOTMntIVAOtra ;
      /// <summary>
      /// Seven-part net total before conversion for the threshold check.
      /// </summary>
      private decimal AV12totalSinTransformar ;
      /// <summary>
      /// Holds the converted total for the threshold check and later the amount-to-pay sum.
      /// </summary>
      private decimal AV13total ;
      private decimal AV23FETOTMntIVATasaMin ;
      private decimal AV22FETOTMntIVATasaBasica ;
      /// <summary>
      /// Rebuilt basic-rate net from the detail lines and the document-level discounts and
      /// surcharges.
      /// </summary>
      private decimal AV35FETOTMntNetoIVATasaBasica ;
      private decimal A88DRGValorDR ;
      private decimal AV21FETotMntTotal ;
      private decimal A53TOTValRetPerc ;
      private decimal AV19DetValRetPerc ;
      private decimal A67DETDescuentoMonto ;
      private decimal A70DETRecargoPct ;
      private decimal A71DETRecargoMnt ;
      private decimal A78DETMontoItem ;
      private decimal A63DETCantidad ;
      private decimal A65DETPrecioUnitario ;
      private decimal AV33detMontoItem ;
      /// <summary>
      /// Scratch output for each parameter read, parsed right after each call.
      /// </summary>
      private String GXt_char1 ;
      private String AV42Pgmname ;
      private DateTime AV16FEFechaAlta ;
      private DateTime A2FEFechaAlta ;
      private DateTime A9FEIDDocPeriodoDesde ;
      private DateTime A10FEIDDocPeriodoHasta ;
      private DateTime A7FEIDDocFchEmis ;
      /// <summary>
      /// Output flag: true once any check has failed.
      /// </summary>
      private bool AV10error ;
      /// <summary>
      /// Null flags copied from the header row. The checks read the buffer flags directly, not
      /// these copies.
      /// </summary>
      private bool n4FEIDDocTipoCFE ;
      private bool n8FEIDDocTipoTraslado ;
      private bool n9FEIDDocPeriodoDesde ;
      private bool n10FEIDDocPeriodoHasta ;
      private bool n11FEIDDocMntBruto ;
      private bool n12FEIDDocFmaPago ;
      private bool n312FEIDDocModVenta ;
      private bool n313FEIDDocViaTransp ;
      private bool n14FEEMIRUCEmisor ;
      private bool n42FETOTMntNetoIVAOtra ;
      private bool n41FETOTMntNetoIVATasaBasica ;
      private bool n40FETOTMntNetoIvaTasaMin ;
      private bool n39FETOTMntIVaenSusp ;
      private bool n38FETOTMntImpuestoPerc ;
      private bool n37FETOTMntExpoyAsim ;
      private bool n36FETOTMntNoGrv ;
      private bool n35FETOTTpoCambio ;
      private bool n34FETOTTpoMoneda ;
      private bool n7FEIDDocFchEmis ;
      private bool n25FERECTipoDocRecep ;
      private bool n27FERECDocRecep ;
      private bool n26FERECCodPaisRecep ;
      private bool n54FETOTMontoNF ;
      private bool n49FETOTMntTotRetenido ;
      private bool n48FETOTMntTotal ;
      private bool n55FETOTMntPagar ;
      private bool n43FETOTIVATasaMin ;
      private bool n45FETOTMntIVATasaMin ;
      private bool n44FETOTIVATasaBasica ;
      private bool n46FETOTMntIVATasaBasica ;
      private bool n47FETOTMntIVAOtra ;
      /// <summary>
      /// Result of the threshold check; when true, a receiver type of 2 to 6 is required.
      /// </summary>
      private bool AV14SUPERO ;
      private bool n84DRGTpoMovDR ;
      private bool n89DRGIndFactDR ;
      private bool n88DRGValorDR ;
      private bool n52TOTCodRet ;
      private bool n53TOTValRetPerc ;
      private bool n59DETIndFact ;
      private bool n60DETIndAgenteResp ;
      private bool n67DETDescuentoMonto ;
      private bool n70DETRecargoPct ;
      private bool n71DETRecargoMnt ;
      private bool n78DETMontoItem ;
      private bool n63DETCantidad ;
      private bool n65DETPrecioUnitario ;
      private bool n68DETDescTipo ;
      private bool n72DETRecargoTipo ;
      private bool n85DRGTpoDR ;
      private bool n97REFTpoDocRef ;
      private bool n96REFIndGlobal ;
      private bool n99REFNroCFERef ;
      private bool n100REFRazonRef ;
      private String A34FETOTTpoMoneda ;
      private String A27FERECDocRecep ;
      private String A26FERECCodPaisRecep ;
      /// <summary>
      /// Output message, overwritten by each failing check, so it holds the last failure.
      /// </summary>
      private String AV17errDescription ;
      private String A84DRGTpoMovDR ;
      private String A52TOTCodRet ;
      private String AV20TOTCodRET ;
      private String A60DETIndAgenteResp ;
      private String A100REFRazonRef ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      /// <summary>
      /// Provider created in initialize that runs the numbered cursors and fills their buffers.
      /// </summary>
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      /// <summary>
      /// Buffers for cursor 0, in the same order as its entry in the provider array and as the buf
      /// indexes of case 0 in getResults.
      /// </summary>
      private short[] P001A2_A4FEIDDocTipoCFE ;
      private bool[] P001A2_n4FEIDDocTipoCFE ;
      private long[] P001A2_A3FECabId ;
      private DateTime[] P001A2_A2FEFechaAlta ;
      private long[] P001A2_A1EmpresaId ;
      private short[] P001A2_A8FEIDDocTipoTraslado ;
      private bool[] P001A2_n8FEIDDocTipoTraslado ;
      private DateTime[] P001A2_A9FEIDDocPeriodoDesde ;
      private bool[] P001A2_n9FEIDDocPeriodoDesde ;
      private DateTime[] P001A2_A10FEIDDocPeriodoHasta ;
      private bool[] P001A2_n10FEIDDocPeriodoHasta ;
      private short[] P001A2_A11FEIDDocMntBruto ;
      private bool[] P001A2_n11FEIDDocMntBruto ;
      private short[] P001A2_A12FEIDDocFmaPago ;
      private bool[] P001A2_n12FEIDDocFmaPago ;
      private short[] P001A2_A312FEIDDocModVenta ;
      private bool[] P001A2_n312FEIDDocModVenta ;
      private short[] P001A2_A313FEIDDocViaTransp ;
      private bool[] P001A2_n313FEIDDocViaTransp ;
      private long[] P001A2_A14FEEMIRUCEmisor ;
      private bool[] P001A2_n14FEEMIRUCEmisor ;
      private decimal[] P001A2_A42FETOTMntNetoIVAOtra ;
      private bool[] P001A2_n42FETOTMntNetoIVAOtra ;
      private decimal[] P001A2_A41FETOTMntNetoIVATasaBasica ;
      private bool[] P001A2_n41FETOTMntNetoIVATasaBasica ;
      private decimal[] P001A2_A40FETOTMntNetoIvaTasaMin ;
      private bool[] P001A2_n40FETOTMntNetoIvaTasaMin ;
      private decimal[] P001A2_A39FETOTMntIVaenSusp ;
      private bool[] P001A2_n39FETOTMntIVaenSusp ;
      private decimal[] P001A2_A38FETOTMntImpuestoPerc ;
      private bool[] P001A2_n38FETOTMntImpuestoPerc ;
      private decimal[] P001A2_A37FETOTMntExpoyAsim ;
      private bool[] P001A2_n37FETOTMntExpoyAsim ;
      private decimal[] P001A2_A36FETOTMntNoGrv ;
      private bool[] P001A2_n36FETOTMntNoGrv ;
      private decimal[] P001A2_A35FETOTTpoCambio ;
      private bool[] P001A2_n35FETOTTpoCambio ;
      private String[] P001A2_A34FETOTTpoMoneda ;
      private bool[] P001A2_n34FETOTTpoMoneda ;
      private DateTime[] P001A2_A7FEIDDocFchEmis ;
      private bool[] P001A2_n7FEIDDocFchEmis ;
      private short[] P001A2_A25FERECTipoDocRecep ;
      private bool[] P001A2_n25FERECTipoDocRecep ;
      private String[] P001A2_A27FERECDocRecep ;
      private bool[] P001A2_n27FERECDocRecep ;
      private String[] P001A2_A26FERECCodPaisRecep ;
      private bool[] P001A2_n26FERECCodPaisRecep ;
      private decimal[] P001A2_A54FETOTMontoNF ;
      private bool[] P001A2_n54FETOTMontoNF ;
      private decimal[] P001A2_A49FETOTMntTotRetenido ;
      private bool[] P001A2_n49FETOTMntTotRetenido ;
      private decimal[] P001A2_A48FETOTMntTotal ;
      private bool[] P001A2_n48FETOTMntTotal ;
      private decimal[] P001A2_A55FETOTMntPagar ;
      private bool[] P001A2_n55FETOTMntPagar ;
      private decimal[] P001A2_A43FETOTIVATasaMin ;
      private bool[] P001A2_n43FETOTIVATasaMin ;
      private decimal[] P001A2_A45FETOTMntIVATasaMin ;
      private bool[] P001A2_n45FETOTMntIVATasaMin ;
      private decimal[] P001A2_A44FETOTIVATasaBasica ;
      private bool[] P001A2_n44FETOTIVATasaBasica ;
      private decimal[] P001A2_A46FETOTMntIVATasaBasica ;
      private bool[] P001A2_n46FETOTMntIVATasaBasica ;
      private decimal[] P001A2_A47FETOTMntIVAOtra ;
      private bool[] P001A2_n47FETOTMntIVAOtra ;
      private decimal[] P001A3_AV35FETOTMntNetoIVATasaBasica ;
      private decimal[] P001A4_AV35FETOTMntNetoIVATasaBasica ;
      private long[] P001A5_A1EmpresaId ;
      private DateTime[] P001A5_A2FEFechaAlta ;
      private long[] P001A5_A3FECabId ;
      private String[] P001A5_A84DRGTpoMovDR ;
      private bool[] P001A5_n84DRGTpoMovDR ;
      private short[] P001A5_A89DRGIndFactDR ;
      private bool[] P001A5_n89DRGIndFactDR ;
      private decimal[] P001A5_A88DRGValorDR ;
      private bool[] P001A5_n88DRGValorDR ;
      private short[] P001A5_A83DRGNroLinDR ;
      private long[] P001A6_A1EmpresaId ;
      private DateTime[] P001A6_A2FEFechaAlta ;
      private long[] P001A6_A3FECabId ;
      private String[] P001A6_A52TOTCodRet ;
      private bool[] P001A6_n52TOTCodRet ;
      private decimal[] P001A6_A53TOTValRetPerc ;
      private bool[] P001A6_n53TOTValRetPerc ;
      private short[] P001A6_A164TOTRetencPercepsId ;
      /// <summary>
      /// Single sum from cursor 5 for one retention code.
      /// </summary>
      private decimal[] P001A7_AV19DetValRetPerc ;
      /// <summary>
      /// Single count from cursor 6.
      /// </summary>
      private short[] P001A8_AV18canLinDet ;
      private long[] P001A9_A1EmpresaId ;
      private DateTime[] P001A9_A2FEFechaAlta ;
      private long[] P001A9_A3FECabId ;
      private short[] P001A9_A56DETNroLinDet ;
      private short[] P001A9_A59DETIndFact ;
      private bool[] P001A9_n59DETIndFact ;
      private String[] P001A9_A60DETIndAgenteResp ;
      private bool[] P001A9_n60DETIndAgenteResp ;
      private decimal[] P001A9_A67DETDescuentoMonto ;
      private bool[] P001A9_n67DETDescuentoMonto ;
      private decimal[] P001A9_A70DETRecargoPct ;
      private bool[] P001A9_n70DETRecargoPct ;
      private decimal[] P001A9_A71DETRecargoMnt ;
      private bool[] P001A9_n71DETRecargoMnt ;
      private decimal[] P001A9_A78DETMontoItem ;
      private bool[] P001A9_n78DETMontoItem ;
      private decimal[] P001A9_A63DETCantidad ;
      private bool[] P001A9_n63DETCantidad ;
      private decimal[] P001A9_A65DETPrecioUnitario ;
      private bool[] P001A9_n65DETPrecioUnitario ;
      /// <summary>
      /// Only the null flag of this pair is used, in the percentage-without-amount check.
      /// </summary>
      private decimal[] P001A9_A66DETDescuentoPct ;
      private bool[] P001A9_n66DETDescuentoPct ;
      private long[] P001A10_A1EmpresaId ;
      private DateTime[] P001A10_A2FEFechaAlta ;
      private long[] P001A10_A3FECabId ;
      private short[] P001A10_A56DETNroLinDet ;
      private short[] P001A10_A68DETDescTipo ;
      private bool[] P001A10_n68DETDescTipo ;
      private short[] P001A10_A166DETDescId ;
      private long[] P001A11_A1EmpresaId ;
      private DateTime[] P001A11_A2FEFechaAlta ;
      private long[] P001A11_A3FECabId ;
      private short[] P001A11_A56DETNroLinDet ;
      private short[] P001A11_A72DETRecargoTipo ;
      private bool[] P001A11_n72DETRecargoTipo ;
      private short[] P001A11_A167DetRecargoId ;
      private long[] P001A12_A1EmpresaId ;
      private DateTime[] P001A12_A2FEFechaAlta ;
      private long[] P001A12_A3FECabId ;
      private String[] P001A12_A84DRGTpoMovDR ;
      private bool[] P001A12_n84DRGTpoMovDR ;
      private short[] P001A12_A85DRGTpoDR ;
      private bool[] P001A12_n85DRGTpoDR ;
      private short[] P001A12_A89DRGIndFactDR ;
      private bool[] P001A12_n89DRGIndFactDR ;
      private short[] P001A12_A83DRGNroLinDR ;
      private long[] P001A13_A1EmpresaId ;
      private DateTime[] P001A13_A2FEFechaAlta ;
      private long[] P001A13_A3FECabId ;
      private short[] P001A13_A97REFTpoDocRef ;
      private bool[] P001A13_n97REFTpoDocRef ;
      private short[] P001A13_A96REFIndGlobal ;
      private bool[] P001A13_n96REFIndGlobal ;
      private int[] P001A13_A99REFNroCFERef ;
      private bool[] P001A13_n99REFNroCFERef ;
      private String[] P001A13_A100REFRazonRef ;
      private bool[] P001A13_n100REFRazonRef ;
      private short[] P001A13_A95REFNroLinRef ;
   }

}

namespace GeneXus.Programs {
   /// <summary>
   /// The cursors of prcvalidadatos, numbered as in its calls to execute. Each copies one row into
   /// the buffers that initialize() binds for it, in that order, with the null flags.
   /// </summary>
   public class prcvalidadatos__default : IDataStoreHelper
   {
      /// <summary>
      /// Header key filter shared by all twelve queries. The three values passed with each execute
      /// call, in the order EmpresaId, FEFechaAlta, FECabId, fill $1 to $3; cursors 5, 8 and 9 add
      /// a fourth condition on $4.
      /// </summary>
      private const String KeyFilter = " WHERE EmpresaId = $1 AND FEFechaAlta = $2 AND FECabId = $3" ;

      /// <summary>
      /// Returns the query text for each cursor. Its position in the array is the cursor number
      /// used in executePrivate and in getResults, so an entry cannot be inserted or moved without
      /// renumbering both.
      /// </summary>
      public String[] getCursors( )
      {
         // Cursors 1, 2, 5 and 6 are aggregates returning one value. The others list their columns
         // in the order getResults reads them, and the multi-row ones are ordered by their line or
         // id column.
         return new String[] {
            "SELECT FEIDDocTipoCFE, FECabId, FEFechaAlta, EmpresaId, FEIDDocTipoTraslado, FEIDDocPeriodoDesde, FEIDDocPeriodoHasta, FEIDDocMntBruto, FEIDDocFmaPago, FEIDDocModVenta, FEIDDocViaTransp, FEEMIRUCEmisor, FETOTMntNetoIVAOtra, FETOTMntNetoIVATasaBasica, FETOTMntNetoIvaTasaMin, FETOTMntIVaenSusp, FETOTMntImpuestoPerc, FETOTMntExpoyAsim, FETOTMntNoGrv, FETOTTpoCambio, FETOTTpoMoneda, FEIDDocFchEmis, FERECTipoDocRecep, FERECDocRecep, FERECCodPaisRecep, FETOTMontoNF, FETOTMntTotRetenido, FETOTMntTotal, FETOTMntPagar, FETOTIVATasaMin, FETOTMntIVATasaMin, FETOTIVATasaBasica, FETOTMntIVATasaBasica, FETOTMntIVAOtra FROM FECab" + KeyFilter,
            "SELECT SUM(DETMontoItem) FROM FECabDet" + KeyFilter + " AND DETIndFact = 3",
            "SELECT SUM(DRGValorDR) FROM FECabDRG" + KeyFilter + " AND DRGTpoMovDR = 'R' AND DRGIndFactDR = 3",
            "SELECT EmpresaId, FEFechaAlta, FECabId, DRGTpoMovDR, DRGIndFactDR, DRGValorDR, DRGNroLinDR FROM FECabDRG" + KeyFilter + " AND DRGTpoMovDR = 'D' AND DRGIndFactDR = 3 ORDER BY DRGNroLinDR",
            "SELECT EmpresaId, FEFechaAlta, FECabId, TOTCodRet, TOTValRetPerc, TOTRetencPercepsId FROM FECabTOTRetPerc" + KeyFilter + " ORDER BY TOTRetencPercepsId",
            "SELECT SUM(DETValRetPerc) FROM FECabDetRetPerc" + KeyFilter + " AND DETCodRet = $4",
            "SELECT COUNT(*) FROM FECabDet" + KeyFilter,
            "SELECT EmpresaId, FEFechaAlta, FECabId, DETNroLinDet, DETIndFact, DETIndAgenteResp, DETDescuentoMonto, DETRecargoPct, DETRecargoMnt, DETMontoItem, DETCantidad, DETPrecioUnitario, DETDescuentoPct FROM FECabDet" + KeyFilter + " ORDER BY DETNroLinDet",
            "SELECT EmpresaId, FEFechaAlta, FECabId, DETNroLinDet, DETDescTipo, DETDescId FROM FECabDetDesc" + KeyFilter + " AND DETNroLinDet = $4 ORDER BY DETDescId",
            "SELECT EmpresaId, FEFechaAlta, FECabId, DETNroLinDet, DETRecargoTipo, DetRecargoId FROM FECabDetRecargo" + KeyFilter + " AND DETNroLinDet = $4 ORDER BY DetRecargoId",
            "SELECT EmpresaId, FEFechaAlta, FECabId, DRGTpoMovDR, DRGTpoDR, DRGIndFactDR, DRGNroLinDR FROM FECabDRG" + KeyFilter + " ORDER BY DRGNroLinDR",
            "SELECT EmpresaId, FEFechaAlta, FECabId, REFTpoDocRef, REFIndGlobal, REFNroCFERef, REFRazonRef, REFNroLinRef FROM FECabRef" + KeyFilter + " ORDER BY REFNroLinRef"
         } ;
      }

      /// <summary>
      /// Copies the current row of the given cursor into the buffers registered for it. Column
      /// numbers on rslt start at 1, while buffer indexes start at 0 and place each value's null
      /// flag right after it.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         // Cursors 3, 4 and 7 to 11 begin with the three key columns, so those are copied into
         // buffers 0 to 2 before the switch fills the rest.
         if ( ( cursor == 3 ) || ( cursor == 4 ) || ( cursor >= 7 ) )
         {
            // These rows start with the invoice key.
            ((long[]) buf[0])[0] = rslt.getLong(1) ;
            ((DateTime[]) buf[1])[0] = rslt.getDate(2) ;
            ((long[]) buf[2])[0] = rslt.getLong(3) ;
         }
         // Each case handles only the columns after the key, starting at buffer 3 and column 4,
         // except cursor 0 and the aggregates, which have no shared prefix.
         switch ( cursor )
         {
               // Cursor 0 reads 34 columns into 65 buffers. Only the document type and the non-key
               // columns get null flags; the three key columns at buffers 2 to 4 do not.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((long[]) buf[2])[0] = rslt.getLong(2) ;
                  ((DateTime[]) buf[3])[0] = rslt.getDate(3) ;
                  ((long[]) buf[4])[0] = rslt.getLong(4) ;
                  ((short[]) buf[5])[0] = rslt.getShort(5) ;
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((DateTime[]) buf[7])[0] = rslt.getDate(6) ;
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((DateTime[]) buf[9])[0] = rslt.getDate(7) ;
                  ((bool[]) buf[10])[0] = rslt.wasNull(7);
                  ((short[]) buf[11])[0] = rslt.getShort(8) ;
                  ((bool[]) buf[12])[0] = rslt.wasNull(8);
                  ((short[]) buf[13])[0] = rslt.getShort(9) ;
                  ((bool[]) buf[14])[0] = rslt.wasNull(9);
                  ((short[]) buf[15])[0] = rslt.getShort(10) ;
                  ((bool[]) buf[16])[0] = rslt.wasNull(10);
                  ((short[]) buf[17])[0] = rslt.getShort(11) ;
                  ((bool[]) buf[18])[0] = rslt.wasNull(11);
                  ((long[]) buf[19])[0] = rslt.getLong(12) ;
                  ((bool[]) buf[20])[0] = rslt.wasNull(12);
                  ((decimal[]) buf[21])[0] = rslt.getDecimal(13) ;
                  ((bool[]) buf[22])[0] = rslt.wasNull(13);
                  ((decimal[]) buf[23])[0] = rslt.getDecimal(14) ;
                  ((bool[]) buf[24])[0] = rslt.wasNull(14);
                  ((decimal[]) buf[25])[0] = rslt.getDecimal(15) ;
                  ((bool[]) buf[26])[0] = rslt.wasNull(15);
                  ((decimal[]) buf[27])[0] = rslt.getDecimal(16) ;
                  ((bool[]) buf[28])[0] = rslt.wasNull(16);
                  ((decimal[]) buf[29])[0] = rslt.getDecimal(17) ;
                  ((bool[]) buf[30])[0] = rslt.wasNull(17);
                  ((decimal[]) buf[31])[0] = rslt.getDecimal(18) ;
                  ((bool[]) buf[32])[0] = rslt.wasNull(18);
                  ((decimal[]) buf[33])[0] = rslt.getDecimal(19) ;
                  ((bool[]) buf[34])[0] = rslt.wasNull(19);
                  ((decimal[]) buf[35])[0] = rslt.getDecimal(20) ;
                  ((bool[]) buf[36])[0] = rslt.wasNull(20);
                  ((String[]) buf[37])[0] = rslt.getString(21) ;
                  ((bool[]) buf[38])[0] = rslt.wasNull(21);
                  ((DateTime[]) buf[39])[0] = rslt.getDate(22) ;
                  ((bool[]) buf[40])[0] = rslt.wasNull(22);
                  ((short[]) buf[41])[0] = rslt.getShort(23) ;
                  ((bool[]) buf[42])[0] = rslt.wasNull(23);
                  ((String[]) buf[43])[0] = rslt.getString(24) ;
                  ((bool[]) buf[44])[0] = rslt.wasNull(24);
                  ((String[]) buf[45])[0] = rslt.getString(25) ;
                  ((bool[]) buf[46])[0] = rslt.wasNull(25);
                  ((decimal[]) buf[47])[0] = rslt.getDecimal(26) ;
                  ((bool[]) buf[48])[0] = rslt.wasNull(26);
                  ((decimal[]) buf[49])[0] = rslt.getDecimal(27) ;
                  ((bool[]) buf[50])[0] = rslt.wasNull(27);
                  ((decimal[]) buf[51])[0] = rslt.getDecimal(28) ;
                  ((bool[]) buf[52])[0] = rslt.wasNull(28);
                  ((decimal[]) buf[53])[0] = rslt.getDecimal(29) ;
                  ((bool[]) buf[54])[0] = rslt.wasNull(29);
                  ((decimal[]) buf[55])[0] = rslt.getDecimal(30) ;
                  ((bool[]) buf[56])[0] = rslt.wasNull(30);
                  ((decimal[]) buf[57])[0] = rslt.getDecimal(31) ;
                  ((bool[]) buf[58])[0] = rslt.wasNull(31);
                  ((decimal[]) buf[59])[0] = rslt.getDecimal(32) ;
                  ((bool[]) buf[60])[0] = rslt.wasNull(32);
                  ((decimal[]) buf[61])[0] = rslt.getDecimal(33) ;
                  ((bool[]) buf[62])[0] = rslt.wasNull(33);
                  ((decimal[]) buf[63])[0] = rslt.getDecimal(34) ;
                  ((bool[]) buf[64])[0] = rslt.wasNull(34);
                  return;
               // The aggregate cursors 1, 2 and 5 return a single decimal in buffer 0, with no
               // null flag.
               case 1 :
               case 2 :
               case 5 :
                  ((decimal[]) buf[0])[0] = rslt.getDecimal(1) ;
                  return;
               // Discount rows for the rebuilt net: movement type, billing indicator and value,
               // each with a flag, then the line number without one.
               case 3 :
                  ((String[]) buf[3])[0] = rslt.getString(4) ;
                  ((bool[]) buf[4])[0] = rslt.wasNull(4);
                  ((short[]) buf[5])[0] = rslt.getShort(5) ;
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((decimal[]) buf[7])[0] = rslt.getDecimal(6) ;
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((short[]) buf[9])[0] = rslt.getShort(7) ;
                  return;
               // Retention totals: code and value, each with a flag, then the row id without one.
               case 4 :
                  ((String[]) buf[3])[0] = rslt.getString(4) ;
                  ((bool[]) buf[4])[0] = rslt.wasNull(4);
                  ((decimal[]) buf[5])[0] = rslt.getDecimal(5) ;
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((short[]) buf[7])[0] = rslt.getShort(6) ;
                  return;
               // The row count is read as a short into buffer 0.
               case 6 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  return;
               // Detail lines: the line number has no flag; the next nine columns each fill a
               // value buffer and a null-flag buffer, up to the discount percentage in buffers 20
               // and 21.
               case 7 :
                  ((short[]) buf[3])[0] = rslt.getShort(4) ;
                  ((short[]) buf[4])[0] = rslt.getShort(5) ;
                  ((bool[]) buf[5])[0] = rslt.wasNull(5);
                  ((String[]) buf[6])[0] = rslt.getString(6) ;
                  ((bool[]) buf[7])[0] = rslt.wasNull(6);
                  ((decimal[]) buf[8])[0] = rslt.getDecimal(7) ;
                  ((bool[]) buf[9])[0] = rslt.wasNull(7);
                  ((decimal[]) buf[10])[0] = rslt.getDecimal(8) ;
                  ((bool[]) buf[11])[0] = rslt.wasNull(8);
                  ((decimal[]) buf[12])[0] = rslt.getDecimal(9) ;
                  ((bool[]) buf[13])[0] = rslt.wasNull(9);
                  ((decimal[]) buf[14])[0] = rslt.getDecimal(10) ;
                  ((bool[]) buf[15])[0] = rslt.wasNull(10);
                  ((decimal[]) buf[16])[0] = rslt.getDecimal(11) ;
                  ((bool[]) buf[17])[0] = rslt.wasNull(11);
                  ((decimal[]) buf[18])[0] = rslt.getDecimal(12) ;
                  ((bool[]) buf[19])[0] = rslt.wasNull(12);
                  ((decimal[]) buf[20])[0] = rslt.getDecimal(13) ;
                  ((bool[]) buf[21])[0] = rslt.wasNull(13);
                  return;
               // Cursors 8 and 9 share one layout: line number, breakdown type with its flag, then
               // the breakdown id.
               case 8 :
               case 9 :
                  ((short[]) buf[3])[0] = rslt.getShort(4) ;
                  ((short[]) buf[4])[0] = rslt.getShort(5) ;
                  ((bool[]) buf[5])[0] = rslt.wasNull(5);
                  ((short[]) buf[6])[0] = rslt.getShort(6) ;
                  return;
               // Document-level discount/surcharge rows: movement type, type and billing
               // indicator, each with a flag, then the line number without one.
               case 10 :
                  ((String[]) buf[3])[0] = rslt.getString(4) ;
                  ((bool[]) buf[4])[0] = rslt.wasNull(4);
                  ((short[]) buf[5])[0] = rslt.getShort(5) ;
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((short[]) buf[7])[0] = rslt.getShort(6) ;
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((short[]) buf[9])[0] = rslt.getShort(7) ;
                  return;
               // Reference rows: type, global indicator, referenced CFE number and reason, each
               // with a flag, then the reference line number without one.
               case 11 :
                  ((short[]) buf[3])[0] = rslt.getShort(4) ;
                  ((bool[]) buf[4])[0] = rslt.wasNull(4);
                  ((short[]) buf[5])[0] = rslt.getShort(5) ;
                  ((bool[]) buf[6])[0] = rslt.wasNull(5);
                  ((int[]) buf[7])[0] = rslt.getInt(6) ;
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((String[]) buf[9])[0] = rslt.getString(7) ;
                  ((bool[]) buf[10])[0] = rslt.wasNull(7);
                  ((short[]) buf[11])[0] = rslt.getShort(8) ;
                  return;
         }
      }
   }
}
