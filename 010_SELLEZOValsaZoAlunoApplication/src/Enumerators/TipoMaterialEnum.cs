namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    /// <summary>
    /// Tipo de um material didático na lista: Arquivo (1) é aberto como arquivo; os demais
    /// (Apostila, o TipoMaterial 3 do stricto sensu) são pastas.
    /// </summary>
    public enum TipoMaterialEnum
    {
        Arquivo = 1,
        Apostila = 3
    }
}
