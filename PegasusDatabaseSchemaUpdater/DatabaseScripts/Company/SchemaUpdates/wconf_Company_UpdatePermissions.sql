-- Permissions of table [wconf]: the roles get no grants beyond their membership.
SELECT ''
