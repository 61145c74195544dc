/*
 * Applies a sequence of JSON Patch operations to a model, one at a time, and returns the resulting
 * model. Each case delegates to a RutaJson helper that returns the new model as an object, which
 * is cast back to TModelo, so each later operation sees the result of the earlier ones. Move and
 * copy are built from a read followed by a create, and any other operation kind throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso;
using Dalrazo.Jsons.Modelos;

using Yo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo.IYoActualiza.Yo;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso
{
   public static class ExtensionesDeIOperacionJsonPatch
   {
      /// <exception cref="NotSupportedException"></exception>
      public static TModelo Aplica<TModelo>(this IEnumerable<JsonPatchOperacion> p_operaciones, TModelo p_modelo)
      {
         // Reassigned after every operation because the helpers return the updated model.
         var modelo = p_modelo;

         foreach (var op in p_operaciones)
         {
            var operacion = op.Op;

            switch (operacion)
            {
               case TipoDeOperacion.add:
                  modelo = (TModelo)RutaJson.InsertaValor(modelo!, op.Path, op.Value);
                break;

               case TipoDeOperacion.remove:
                  modelo = (TModelo)RutaJson.EliminaValor(modelo!, op.Path);
                break;

               case TipoDeOperacion.replace:
                  modelo = (TModelo)RutaJson.ActualizaValor(modelo!, op.Path, op.Value);
                break;

               case TipoDeOperacion.move:
                  // The source value is read before the destination is written, and the source is
                  // removed last, so the value is already held when its original path disappears.
                  var rutaDeOrigen = new RutaJson(op.From);

                  // Primero guardamos el objeto en la ruta de origen
                  var valorDeOrigen = rutaDeOrigen.DameValor(modelo);
               
                  // Después creamos el objeto en la ruta de destino
                  modelo = (TModelo)RutaJson.CreaValor(modelo!, op.Path, valorDeOrigen);

                  // Por último borramos el objeto en la ruta de origen
                  modelo = (TModelo)rutaDeOrigen.EliminaValor(modelo!)!;

                  break;

               case TipoDeOperacion.copy:
                  var valor = RutaJson.DameValor(modelo, op.From);

                  modelo = (TModelo)RutaJson.CreaValor(modelo!, op.Path, valor)!;

                  break;

               default:
                  throw new NotSupportedException();
            }
         }

         return modelo;
      }
   }
}
