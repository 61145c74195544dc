/*
 * Returns the stored values of one settings section, or its default document when none are stored.
 * The section must have an embedded resource ending in Esquemas.<section>.json, matched without
 * regard to case, or the request is rejected. Stored values are read inside a unit of work call,
 * and a null result is replaced by the embedded Documentospredeterminados.<section>.json resource
 * parsed as JSON.
 */
using System.Reflection;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.SeccionesAjuste;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.SeccionesAjuste
{
    /// <summary>
    /// Caso de uso para obtener los valores de una sección de los ajustes.
    /// </summary>
    [CasoDeUso(typeof(ISeccionesAjusteDame), ServiceLifetime.Scoped)]
    public class SeccionesAjusteDame : ISeccionesAjusteDame
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeSeccionesAjustes repositorio;

        /// <summary>
        /// Constructor de <see cref="SeccionesAjusteDame"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">Servicio de unidad de trabajo.</param>
        /// <param name="repositorio">Repositorio de las secciones de ajuste.</param>
        public SeccionesAjusteDame(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeSeccionesAjustes repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through ISeccionesAjusteDame.
        /// </summary>
        object ISeccionesAjusteDame.Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_seccion)
        {
            Assembly Ensamblado = typeof(SeccionesAjusteActualiza).Assembly;
            var nombreEsquemaRecurso = Ensamblado.GetManifestResourceNames().Where(p_nombreDeRecurso =>
                p_nombreDeRecurso.EndsWith("Esquemas." + p_seccion + ".json", StringComparison.OrdinalIgnoreCase)
            ).FirstOrDefault();

            // Only the existence of the schema resource is tested here, using the same assembly
            // and suffix as SeccionesAjusteActualiza, so both accept the same section names.
            if (nombreEsquemaRecurso == null)
            {
                throw new ParametrosIncorrectosException();
            }

            object respuesta = unidadDeTrabajo.Ejecuta(() => repositorio.DameValores<object>(p_empgrupo_cod, p_emp_cod, p_seccion));

            if (respuesta == null)
            {
                // The default text is deserialized to object, which System.Text.Json returns as a
                // boxed JsonElement, so stored values and defaults both leave through the same
                // object return type.
                respuesta = JsonSerializer.Deserialize<object>(ValoresDefecto(p_seccion));
            }

            return respuesta;
        }

        /// <summary>
        /// Finds the first embedded resource whose name ends with
        /// Documentospredeterminados.&lt;section&gt;.json, ignoring case, and returns its whole
        /// text read as UTF-8; when no resource matches or its stream is null, it returns null.
        /// </summary>
        private string ValoresDefecto(string p_seccion)
        {
            Assembly Ensamblado = typeof(SeccionesAjusteDame).Assembly;
            var nombreDocumentoRecurso = Ensamblado.GetManifestResourceNames().Where(p_nombreDeRecurso =>
                p_nombreDeRecurso.EndsWith("Documentospredeterminados." + p_seccion + ".json", StringComparison.OrdinalIgnoreCase)
            ).FirstOrDefault();

            if (nombreDocumentoRecurso != null)
            {
                using (var stream = Ensamblado.GetManifestResourceStream(nombreDocumentoRecurso))
                {
                    if (stream != null)
                    {
                        using var reader = new StreamReader(stream, Encoding.UTF8);
                        string contenidoDocumento = reader.ReadToEnd();

                        if (contenidoDocumento != null)
                        {
                            return contenidoDocumento;
                        }

                        throw new ParametrosIncorrectosException();
                    }
                }
            }

            return null;
        }
    }
}
