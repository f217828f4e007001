-- Permissions of table [lsheet]: the roles get no grants beyond their membership.
SELECT ''
