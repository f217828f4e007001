-- Permissions of table [wpayes]: the roles get no grants beyond their membership.
SELECT ''
