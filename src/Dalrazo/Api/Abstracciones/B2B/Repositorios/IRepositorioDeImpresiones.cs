namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>The report templates that print each kind of document.</summary>
public interface IRepositorioDeImpresiones
{
    /// <summary>The template of the company for the document kind (<paramref name="p_informe"/>:
    /// "PEDIDOS", "FACTURAS", "ALBARANES"…), the document type and the report option of the
    /// DOCUMENTOS settings; its PlantillaInforme is null when none is set up.</summary>
    Plantilla DameInforme(string p_empgrupo_cod, string p_emp_cod, string p_informe, string p_ggpedtip_cod, string p_opcion);

    public record Plantilla(string? PlantillaInforme);
}
