-- A raw quantity as text: factored ('F') as whole units, a slash and the remainder padded to the factor's digits
-- (raw 25, factor 12: '2/01'); otherwise with @tnDps decimal places (raw 12345, 3 places: '12.345').
IF OBJECT_ID('pgfnFormatQty') IS NOT NULL
    DROP FUNCTION pgfnFormatQty
GO
CREATE FUNCTION pgfnFormatQty (@tnRawQty decimal(28, 6), @tcFactDp varchar(10), @tnFactor decimal(28, 6), @tnDps decimal(28, 6))
RETURNS varchar(50)
AS
BEGIN
    DECLARE @qty decimal(28, 6)
    DECLARE @scale decimal(28, 6)
    DECLARE @digits int
    SET @qty = ABS(@tnRawQty)
    IF @tcFactDp = 'F'
    BEGIN
        SET @scale = @tnFactor
        SET @digits = CEILING(LOG10(@tnFactor))
    END
    ELSE
    BEGIN
        SET @qty = ROUND(@qty, 0)
        SET @scale = POWER(10, @tnDps)
        SET @digits = @tnDps
    END
    RETURN CASE WHEN @tnRawQty < 0 THEN '-' ELSE '' END + CAST(CAST(FLOOR(@qty / @scale) AS bigint) AS varchar(20))
        + CASE WHEN @tcFactDp = 'F' THEN '/' WHEN @digits >= 1 THEN '.' ELSE '' END
        + RIGHT(CAST(CAST(@qty % @scale AS bigint) + 1000000 AS varchar(20)), @digits)
END
GO
