/*
 * Applies JSON Patch operations to one chapter of an offer revision and returns the chapter with
 * its description and amount.
 */
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface ICapitulosOfertaVentaActualiza
{
    CapituloDeOferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, JsonPatchOperacion[] p_peticion);

    public record CapituloDeOferta(int Capitulo, string Descrip, decimal Importe);
}
