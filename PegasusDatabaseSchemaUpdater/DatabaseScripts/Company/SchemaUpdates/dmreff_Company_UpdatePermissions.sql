-- Permissions of table [dmreff]: the roles get no grants beyond their membership.
SELECT ''
