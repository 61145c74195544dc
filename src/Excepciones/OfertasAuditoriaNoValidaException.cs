/*
 * Signals that an offer sale request failed its audit, marked with Respuesta as a bad request; the
 * constructor copies the rejected model's description and chapters into a dictionary that Data
 * exposes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;
using Dalrazo.CasosDeUso.Atributos;
using System.Net;

namespace Dalrazo.Api.Modulo.B2B.Excepciones
{
    [Respuesta(HttpStatusCode.BadRequest, "Auditoria no superada", true)]
    public class OfertasAuditoriaNoValidaException : Exception
    {
        private readonly IDictionary Info;

        public OfertasAuditoriaNoValidaException(string p_mensaje, OfertasVentaCreaSolicitudIncorrectaOferta p_modelo)
            : base(p_mensaje)
        {
            // Only Descripcion and Capitulos are read from the model, so a null model throws here,
            // before the exception is ever created.
            Info = new Dictionary<string, object>
            {
                ["descripcion"] = p_modelo.Descripcion,
                ["capitulos"] = p_modelo.Capitulos,
            };
        }

        public override IDictionary Data => Info;
    }
}
