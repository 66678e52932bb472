namespace ELVOVIO
{
}
