/*
 * Signals that an order sale request failed its audit, marked with Respuesta as a bad request; the
 * constructor copies the rejected model's description and lines into a dictionary that Data
 * exposes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;
using System.Net;

namespace Dalrazo.Api.Modulo.B2B.Excepciones
{
    [Respuesta(HttpStatusCode.BadRequest, "Auditoria no superada", true)]
    public class PedidosAuditoriaNoValidaException : Exception
    {
        private readonly IDictionary Info;

        public PedidosAuditoriaNoValidaException(string p_mensaje, PedidosVentaCreaSolicitudIncorrectaPedido p_modelo)
            : base(p_mensaje)
        {
            // Only Descripcion and Lineas are read from the model, so a null model throws here,
            // before the exception is ever created.
            Info = new Dictionary<string, object>
            {
                ["descripcion"] = p_modelo.Descripcion,
                ["lineas"] = p_modelo.Lineas,
            };
        }

        public override IDictionary Data => Info;
    }
}
