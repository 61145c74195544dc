/*
 * Contract applying JSON Patch operations to the customer note of one Ggobstip type and returning
 * its code, description and comment.
 */
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IObservacionesClienteActualiza
{
    Observacion Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_ggobstip_cod, JsonPatchOperacion[] p_peticion);

    public record Observacion(string Ggobstip_cod, string Descrip, string Comentario);
}
