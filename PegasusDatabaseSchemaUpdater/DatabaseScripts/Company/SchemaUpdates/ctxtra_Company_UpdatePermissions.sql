-- Permissions of table [ctxtra]: the roles get no grants beyond their membership.
SELECT ''
