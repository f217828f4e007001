-- Permissions of table [wnxtra]: the roles get no grants beyond their membership.
SELECT ''
