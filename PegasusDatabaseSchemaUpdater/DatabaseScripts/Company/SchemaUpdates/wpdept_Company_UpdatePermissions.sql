-- Permissions of table [wpdept]: the roles get no grants beyond their membership.
SELECT ''
