-- Permissions of table [dmdept]: the roles get no grants beyond their membership.
SELECT ''
