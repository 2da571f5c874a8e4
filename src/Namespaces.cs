namespace setGradeKeys
{
}

namespace My_FTUE
{
}
