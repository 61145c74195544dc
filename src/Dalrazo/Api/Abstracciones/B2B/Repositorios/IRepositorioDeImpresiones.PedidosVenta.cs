namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the sales orders read of the report templates.</summary>
public partial interface IRepositorioDeImpresiones
{
    /// <summary>The report template of a document kind ("PEDIDOS" …), type and option.</summary>
    Plantilla DameInforme(string p_empgrupo_cod, string p_emp_cod, string p_documento, string p_tipo, string p_opcion);

    public record Plantilla(string PlantillaInforme);
}
