namespace W3C.Soap {
}
