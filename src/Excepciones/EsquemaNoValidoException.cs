/*
 * Signals that content failed a schema check, marked with Respuesta as a bad request, and carries
 * the schema and the validation result for anything that reads Data.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalrazo.CasosDeUso.Atributos;
using System.Net;

namespace Dalrazo.Api.Modulo.B2B.Excepciones
{
    [Respuesta(HttpStatusCode.BadRequest, "Esquema no válido", false)]
    public class EsquemaNoValidoException : Exception
    {
        private readonly IDictionary Info;

        public EsquemaNoValidoException(string p_mensaje, string p_esquema, object p_error)
            : base(p_mensaje)
        {
            Info = new Dictionary<string, object>()
            {
                ["resultadoDeValidacion"] = p_error,
                ["esquema"] = p_esquema,
            };
        }

        /// <summary>
        /// Data returns the dictionary built in the constructor, with keys resultadoDeValidacion
        /// and esquema, in place of the base exception's own collection.
        /// </summary>
        public override IDictionary Data => Info;
    }
}
