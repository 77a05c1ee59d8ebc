/*
 * Builds a test invoice in memory, writes it to PostgreSQL and runs prcvalidadatos on it. Each
 * instance gets its own key: the process id as company, a fixed registration date and a counter
 * shared by all instances. A test edits Header and Rows and may call Balance to keep the totals
 * consistent. Validate then stores everything and returns the verdict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs;
using Npgsql;

namespace Efactura.Tests {
   /// <summary>
   /// A well-formed e-Factura (type 111, two basic-rate lines) under a key of its own, to be
   /// changed by a test, stored, and validated by prcvalidadatos.
   /// </summary>
   public sealed class Invoice
   {
      /// <summary>
      /// Every table that holds rows of an invoice. Store clears each of them for this key before
      /// inserting, so storing twice replaces rather than duplicates.
      /// </summary>
      private static readonly String[] Tables = { "FECab", "FECabDet", "FECabDetDesc", "FECabDetRecargo", "FECabDetRetPerc", "FECabDRG", "FECabTOTRetPerc", "FECabRef" };
      private static int last;

      public readonly long EmpresaId = Environment.ProcessId;
      public readonly DateTime FechaAlta = new DateTime(2026, 12, 1);
      /// <summary>
      /// Interlocked keeps ids distinct even when instances are created on several threads. The
      /// first instance gets 1.
      /// </summary>
      public readonly long FECabId = Interlocked.Increment(ref last);

      public readonly Dictionary<String, Object> Header = new Dictionary<String, Object> {
         ["FEIDDocTipoCFE"] = 111, ["FEIDDocFchEmis"] = new DateTime(2026, 12, 1), ["FEEMIRUCEmisor"] = 211003420017L,
         ["FERECTipoDocRecep"] = 2, ["FERECCodPaisRecep"] = "UY", ["FERECDocRecep"] = "211003420017", ["FETOTTpoMoneda"] = "UYU",
         ["FETOTMntNetoIVATasaBasica"] = 1000m, ["FETOTIVATasaBasica"] = 22m, ["FETOTMntIVATasaBasica"] = 220m,
         ["FETOTMntTotal"] = 1220m, ["FETOTMntPagar"] = 1220m,
      };

      /// <summary>
      /// Rows of the other tables, first the two detail lines: 2 x 250 and 1 x 500.
      /// </summary>
      public readonly List<(String Table, Dictionary<String, Object> Values)> Rows = new List<(String, Dictionary<String, Object>)>();

      public Invoice( )
      {
         Add("FECabDet", "DETNroLinDet", 1, "DETIndFact", 3, "DETCantidad", 2m, "DETPrecioUnitario", 250m, "DETMontoItem", 500m);
         Add("FECabDet", "DETNroLinDet", 2, "DETIndFact", 3, "DETCantidad", 1m, "DETPrecioUnitario", 500m, "DETMontoItem", 500m);
      }

      public Dictionary<String, Object> Line( int n ) => Rows[n - 1].Values;

      public Invoice Add( String table, params Object[] columnsAndValues )
      {
         Dictionary<String, Object> values = new Dictionary<String, Object>();
         // Arguments must come in column/value pairs. A repeated column keeps its last value.
         for ( int i = 0 ; i < columnsAndValues.Length ; i += 2 )
         {
            values[(String)columnsAndValues[i]] = columnsAndValues[i + 1];
         }
         Rows.Add((table, values));
         return this;
      }

      /// <summary>
      /// Sets the header's total, and the amount to pay, to the sum that the total check expects.
      /// </summary>
      public Invoice Balance( )
      {
         // Columns absent from Header count as 0. For the default invoice, 1000 + 220 gives the
         // 1220 already there.
         decimal total = new[] { "FETOTMntNoGrv", "FETOTMntExpoyAsim", "FETOTMntImpuestoPerc", "FETOTMntIVaenSusp", "FETOTMntNetoIvaTasaMin",
            "FETOTMntNetoIVATasaBasica", "FETOTMntNetoIVAOtra", "FETOTMntIVATasaMin", "FETOTMntIVATasaBasica", "FETOTMntIVAOtra" }
            .Sum(c => Header.TryGetValue(c, out Object v) ? Convert.ToDecimal(v) : 0);
         Header["FETOTMntTotal"] = total;
         Header["FETOTMntPagar"] = total;
         return this;
      }

      public void Store( )
      {
         using NpgsqlConnection connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("GX_CONNECTION_DEFAULT") ?? GxContext.DefaultConnection);
         connection.Open();
         foreach ( String table in Tables )
         {
            // The DELETE binds only the three key parameters that Run prepends.
            Run(connection, $"DELETE FROM {table} WHERE EmpresaId = $1 AND FEFechaAlta = $2 AND FECabId = $3", new Object[0]);
         }
         Insert(connection, "FECab", Header);
         foreach ( (String table, Dictionary<String, Object> values) in Rows )
         {
            Insert(connection, table, values);
         }
      }

      public (bool Error, String Description) Validate( )
      {
         Store();
         new prcvalidadatos().execute(EmpresaId, FechaAlta, FECabId, out String description, out bool error);
         return (error, description);
      }

      private void Insert( NpgsqlConnection connection, String table, Dictionary<String, Object> values )
      {
         String columns = String.Join(", ", values.Keys);
         // Values are numbered from $4 because Run always binds the key to $1 through $3. For
         // example, two columns give "$4, $5".
         String parms = String.Join(", ", values.Keys.Select((_, i) => "$" + (i + 4)));
         Run(connection, $"INSERT INTO {table} (EmpresaId, FEFechaAlta, FECabId, {columns}) VALUES ($1, $2, $3, {parms})", values.Values.ToArray());
      }

      private void Run( NpgsqlConnection connection, String sql, Object[] values )
      {
         using NpgsqlCommand command = new NpgsqlCommand(sql, connection);
         // Parameters carry no explicit type, so Npgsql infers each one from the .NET type of its
         // value.
         foreach ( Object value in new Object[] { EmpresaId, FechaAlta, FECabId }.Concat(values) )
         {
            command.Parameters.Add(new NpgsqlParameter { Value = value });
         }
         command.ExecuteNonQuery();
      }
   }
}
